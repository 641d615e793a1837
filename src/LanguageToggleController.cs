/*
 * Turns on only the toggle whose index equals the stored language number, so 1 checks toggle[1];
 * skips everything if either reference is not assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageToggleController : MonoBehaviour {

	[SerializeField] Toggle[] toggle;
	[SerializeField] ButtonController buttonController;

	void Awake (){
		if (toggle == null || buttonController == null) {
			return;
		}

		int s = buttonController.GetLanguage ();
		for( int i = 0;i < toggle.Length;i++ ){
			toggle [i].isOn = (s == i ? true : false);
		}
	}
}
