/*
 * Registers Open as ServerKeyGet's new-app-version callback on Awake; Open and Close show or hide
 * the root object.
 */
using UnityEngine;

public class NewVersionUpdateDialog : MonoBehaviour {

	[SerializeField] GameObject root;

	void Awake ()
	{
		ServerKeyGet.newAppVerAction = this.Open;
	}
	
	public void Open ()
	{
		this.root.SetActive (true);
	}

	public void Close ()
	{
		this.root.SetActive (false);
	}
}
