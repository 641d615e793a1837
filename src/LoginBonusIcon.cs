using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day's icon in the login bonus dialog: its gift and count, the egg of its state, and its
/// coin.
/// </summary>
public class LoginBonusIcon : MonoBehaviour
{
	public Text numText;
	public Image giftImage;
	public GameObject egg1;
	public GameObject egg2;
	public GameObject egg3;
	public Transform coinParent;
}
