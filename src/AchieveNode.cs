/*
 * Fills one achievement row on screen: SetParameter writes the title and progress strings and
 * swaps the row's image sprite.
 */
using UnityEngine;
using UnityEngine.UI;


public class AchieveNode : MonoBehaviour
{
	[SerializeField]
	private Image Image;

	[SerializeField]
	private Text titleText;

	[SerializeField]
	private Text progressText;

	public void SetParameter(string _titleText, string _progressText, Sprite _sprite)
	{
		titleText.text = _titleText;
		progressText.text = _progressText;
		Image.sprite = _sprite;
	}
}
