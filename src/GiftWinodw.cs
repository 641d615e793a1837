/*
 * Runs a gift window with two tabs, the gift list and the received history. Each tab fetches JSON
 * with a device id, using a stored older id instead when it is non-empty. The reply builds rows by
 * cloning a hidden template row into a vertical stack. historyFlag records which tab is showing,
 * so pressing the active tab does nothing, and the shared jsonOperation field lets only the latest
 * request's reply build rows. Update keeps three "new" labels visible while any gift row is not
 * yet taken.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

using Cross;


public class GiftWinodw : MonoBehaviour
{
	private List<GiftIndex> indexList = new List<GiftIndex>();
	private List<GiftIndex> indexHistoryList = new List<GiftIndex>();

	/// <summary>
	/// True while the history tab is showing; starting true lets the first GetList call run.
	/// </summary>
	private bool historyFlag = true;

	private const float indexHeight = 105f;

	public Image giftTabSprite;

	public Image recordTabSprite;

	public Text giftTabLabel;

	public Text recordTabLabel;

	public GiftIndex indexOriginal;

	[Serializable]
	public class Data
	{
		private int page_max;
		public Present[] list;

		[Serializable]
		public class Present
		{
			public int id;
			public string userId;
			public int senderId;
			public int presentType;
			public int elementId;
			public int elementVolume;
			public int isPending;
			public string insertDatetime;
			public string presentGetTime;
			public string userMessage;
		}
	}

	private JsonOperation jsonOperation;


	public GameObject openButton;

	public Text newLabel;

	public Text newLabel2;

	public Text newLabel3;

	/// <summary>
	/// The template only serves as a clone source, so it is hidden before the first list request.
	/// </summary>
	void Start()
	{
		if (indexOriginal.gameObject.activeSelf)
			indexOriginal.gameObject.SetActive(false);

		GetList();
	}

	/// <summary>
	/// The labels appear as soon as one row has getFlag false and hide only when every row has it
	/// set; with no rows they keep their current state.
	/// </summary>
	void Update()
	{
		if (indexList.Count > 0)
		{
			for (int i = 0; i < indexList.Count; i++)
			{
				if (!indexList[i].getFlag)
				{
					newLabel.gameObject.SetActive(true);
					newLabel2.gameObject.SetActive(true);
					newLabel3.gameObject.SetActive(true);
					return;
				}
			}

			newLabel.gameObject.SetActive(false);
			newLabel2.gameObject.SetActive(false);
			newLabel3.gameObject.SetActive(false);
		}
	}

	void LateUpdate()
	{
		
	}

	/// <summary>
	/// タブの色を変える
	/// </summary>
	void ChangeTabColor()
	{
		// The tab whose content is showing is white and the other is gray.
		giftTabSprite.color = historyFlag ? Color.gray : Color.white;
		recordTabSprite.color = historyFlag ? Color.white : Color.gray;
	}

	/// <summary>
	/// プレゼントの一覧を取得してくる
	/// </summary>
	public void GetList()
	{
		//既に取得済みの場合
		if (!historyFlag)
			return;

		//true : 取得完了していない、false以降の処理が出来ない
		historyFlag = false;
		ChangeTabColor();

		//前回のリストを消す
		//履歴リスト非表示
		for (int i = 0; i < indexList.Count; i++)
		{
			if(null == indexList[i])
				continue;
			GameObject.Destroy(indexList[i].gameObject);
		}
		indexList.Clear();

		// History rows are only hidden here, not destroyed, so they stay in indexHistoryList until
		// GetHistory rebuilds it.
		HideIndexList(indexHistoryList);

		var generateId = Utility.GenerateId;
		if (!string.IsNullOrEmpty(SaveData.OldGenerateId))
		{
			generateId = SaveData.OldGenerateId;
		}

		//通信開始
		jsonOperation = JsonManager.Create("https://gift.example/ReversiBeginnerWeb/rest/present/requestPresentList", GetListSuccess, "device_id", generateId);
		jsonOperation.Start();
	}

	void GetListSuccess(JsonOperation jo)
	{
		// A reply to a request that a tab change has since replaced is dropped, so the field
		// read below is this reply's own.
		if (jo != jsonOperation)
			return;
		Data data = jsonOperation.GetJson<Data>();

		CreateIndex(data, indexList);

		for (int i = 0; i < indexList.Count; i++)
		{
			// List rows show only the insert time, so the get time that CreateIndex wrote is
			// cleared.
			indexList[i].getTimeLabel.text = string.Empty;
		}

		// The labels turn on whenever any row arrived; Update then narrows this to rows with
		// getFlag false.
		var newLabelActive = indexList.Count > 0;
		newLabel.gameObject.SetActive(newLabelActive);
		newLabel2.gameObject.SetActive(newLabelActive);
		newLabel3.gameObject.SetActive(newLabelActive);
	}


	/// <summary>
	/// プレゼントの履歴を取得してくる
	/// </summary>
	public void GetHistory()
	{
		if (historyFlag)
			return;

		//true : 取得完了していない、false以降の処理が出来ない
		historyFlag = true;
		ChangeTabColor();

		for (int i = 0; i < indexHistoryList.Count; i++)
		{
			GameObject.Destroy(indexHistoryList[i].gameObject);
		}
		indexHistoryList.Clear();

		HideIndexList(indexList);

		var generateId = Utility.GenerateId;
		if (!string.IsNullOrEmpty(SaveData.OldGenerateId))
		{
			generateId = SaveData.OldGenerateId;
		}

		//通信開始
		jsonOperation = JsonManager.Create("https://gift.example/ReversiBeginnerWeb/rest/present/requestPresentHistory", GetHistorySuccess, "device_id", generateId);
		jsonOperation.Start();
	}

	void GetHistorySuccess(JsonOperation jo)
	{
		if (jo != jsonOperation)
			return;
		Data data = jsonOperation.GetJson<Data>();

		CreateIndex(data, indexHistoryList);

		// History rows keep the get time and lose the insert time, the reverse of the gift list;
		// each row's Hide is called after CreateIndex activated it.
		for (int i = 0; i < indexHistoryList.Count; i++)
		{
			indexHistoryList[i].Hide();
			indexHistoryList[i].insertTimeLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// 渡されたリストを非表示にする
	/// </summary>
	/// <param name="hideIndexList"></param>
	void HideIndexList(List<GiftIndex> hideIndexList)
	{
		for (int i = 0, max = hideIndexList.Count; i < max; i++)
		{
			if(null == hideIndexList[i])
				continue;
			hideIndexList[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// プレゼントの一覧を作る
	/// </summary>
	/// <param name="data"></param>
	void CreateIndex(Data data, List<GiftIndex> indexList)
	{
		//ギフトウィンドウが消えていたらはじく
		if (null == this)
			return;

		// With the check above, which relies on Unity treating a destroyed component as equal to
		// null, no rows are built when the window is gone or the reply carries no list.
		if (null == data || null == data.list)
			return;

		for (int i = 0; i < data.list.Length; i++)
		{
			//インスタンス生成
			GiftIndex index = (GiftIndex)Instantiate(indexOriginal);
			index.transform.parent = indexOriginal.transform.parent;
			index.transform.localScale = indexOriginal.transform.localScale;
			// Rows are placed by the passed list's current count, so with two rows already present
			// the next sits 2 × 105 = 210 units below the template.
			index.transform.localPosition = indexOriginal.transform.localPosition + Vector3.down * indexHeight * (float)indexList.Count;
			index.gameObject.SetActive(true);

			//情報書き込み
			//User_Message
			index.textLabel.text = data.list[i].userMessage;
			index.insertTimeLabel.text = data.list[i].insertDatetime;
			index.getTimeLabel.text = data.list[i].presentGetTime;

			//索引データ書いておく
			index.id = data.list[i].id;
			index.presentType = data.list[i].presentType;
			index.elementId = data.list[i].elementId;
			index.elementVolume = data.list[i].elementVolume;

			//貰える数
			index.getCountLabel.text = index.elementVolume.ToString();

			//Insert_Datetime
			var insertTime = DateTime.Parse(data.list[i].insertDatetime);

			// This formatted date replaces the raw string written above; if DateTime.Parse cannot
			// read a date, the exception ends the loop before that row is added to the list.
			var insertLabelText = insertTime.ToString("yyyy-MM-dd HH:mm:ss");
			index.insertTimeLabel.text = insertLabelText;

			//Present_Get_Time
			var getTime = DateTime.Parse(data.list[i].presentGetTime);

			var getLabelText = getTime.ToString("yyyy-MM-dd HH:mm:ss");
			index.getTimeLabel.text = getLabelText;

			//画像が無ければボタンを削除する
			if (string.IsNullOrEmpty(index.icon.sprite.name))
				Destroy(index.getButton.gameObject);

			//リストに加える
			indexList.Add(index);
		}
	}

	/// <summary>
	/// プレゼントボタン押下
	/// </summary>
	/// <param name="id"></param>
	public void GetItem(int presentType, int elementId, int elementVolume)
	{
		// Only element id 1 does anything, and only for a positive volume; any other id or volume
		// leaves the diamond count unchanged.
		switch (elementId)
		{
			case 1:
				//ダイヤの数増やしますよ！
				//増え方はelementVolumeを見ます
				if (elementVolume > 0)
				{
					//通信代わりだよ
					SaveData.Diamond += elementVolume;
					SoundManager.instance.CallSE(3);
				}
				break;
		}
	}

	/// <summary>
	/// ギフトを開くボタンが押された
	/// </summary>
	void ClickOpenButton()
	{
		// While the gift tab already shows, this returns at GetList's flag check without a new
		// request.
		GetList();
	}
}
