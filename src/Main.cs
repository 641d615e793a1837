using UnityEngine;

public class Main : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Opens the scene named "Title" straight away.
        UnityEngine.Application.LoadLevel("Title");
	}
}
