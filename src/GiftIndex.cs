/*
 * One row in a gift list that shows a present's icon and lets the player claim it. OnClick sends a
 * claim request with the device id and present id, deactivates the row, greys it out and removes
 * its button. When the request completes, GetEnd passes the present type, element and amount to
 * GiftWinodw, destroys the row and asks the window to reload the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Cross;
using System.Collections.Generic;


public class GiftIndex : MonoBehaviour {

	public Text textLabel;
	public Text insertTimeLabel;
	public Text getTimeLabel;
	public Text getCountLabel;
	public Image icon;
	public Image background;
	public GameObject getButton;

	/// <summary>
	/// id is sent as the present id; presentType, elementId and elementVolume go to giftWindow when
	/// the claim completes, and elementId also picks the icon.
	/// </summary>
	public int id;
	public int presentType;
	public int elementId;
	public int elementVolume;
	public int isPending;
	public bool getFlag = false;

	private JsonOperation jsonOperation;

	[SerializeField]
	private List<Sprite> presentSpriteList;

	[SerializeField]
	private GiftWinodw giftWindow;

	// Use this for initialization
	void Start () {

		Text t = null;

		if (getButton != null) {
			t = getButton.GetComponentInChildren<Text> ();	
		}

		if (t != null) {
			
		}
	}

	void Update() {
		IconCheck ();	
	}

	public void OnClick() {
		GetGift ();
		Hide ();
	}

	//処理系関数

	private void GetGift() {
		// The item is granted only when the server has taken the claim (GetEnd), so a failed
		// request leaves the gift to be claimed again.
		string genId = Utility.GenerateId;

		// A stored older id, when present, is sent in place of a newly generated one.
		if (!string.IsNullOrEmpty (SaveData.OldGenerateId)) {
			genId = SaveData.OldGenerateId;
		}

		jsonOperation = JsonManager.Create ("https://present.example/ReversiBeginnerWeb/rest/present/requestPresentItem", GetEnd, "device_id", genId, "present_id", id.ToString());
		jsonOperation.Start ();

		gameObject.SetActive (false);


	}

	public void Hide() {
		// Grey at half brightness and remove the button, so the row cannot be claimed a second
		// time.
		icon.color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
		background.color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
		Destroy (getButton.gameObject);
		getFlag = true;
	}

	private	void	GetItem() {

	}

	private void IconCheck() {
		// Runs every frame; an elementId past the end of the sprite list leaves the icon as it is.
		if( elementId < presentSpriteList.Count ) {
			icon.sprite = presentSpriteList[elementId];
		}
	}

	//通信結果処理

	private void GetEnd(JsonOperation jo) {
		giftWindow.GetItem (presentType, elementId, elementVolume);
		Destroy (this.gameObject);

		giftWindow.GetList();
	}
}
