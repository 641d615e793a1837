using UnityEngine;

public class VersionText : MonoBehaviour {

	[SerializeField]
	private UnityEngine.UI.Text text;

	// Use this for initialization
	void Start () {
		// Shows the player settings version string.
		text.text = "version " + Application.version;
	}
}
