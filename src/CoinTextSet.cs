using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies ItemManager.Coin into the label every frame, so coin changes show with no notification.
/// </summary>
public class CoinTextSet : MonoBehaviour 
{
	[SerializeField]
	private Text cointText;
	
	// Update is called once per frame
	void Update () 
	{
		cointText.text = ItemManager.Coin.ToString();
	}
}
