/*
 * Fetches incentive entries shortly after the scene starts, picks the one the player should see,
 * fills a yes/no dialog from it and records the answer in PlayerPrefs. Each entry's id keys two
 * saved ints: its receive state and a count of fetches since it was temporarily closed. Yes marks
 * the entry received, opens its URL and grants the reward through ItemGet. No marks one-time
 * entries received and all others temporarily closed. The static flags and Data outlive the
 * component, so once a dialog has been shown, later Start calls do not fetch again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Cross.WebService;

public class IncentiveManager : MonoBehaviour
{
	/// <summary>
	/// Numbered 0 to 6 in declaration order; ItemGet accepts 1 to 6 as reward types, with
	/// ItemRareFeverGrowth as the upper bound.
	/// </summary>
	public enum ElementType
	{
		None,					// なし
		Coin,					// コインをX枚
		ItemHasteGrowth,		// 進化促進X個
		ItemSuperGrowth,		// 超進化促進X個
		ItemFeverGrowth,		// フィーバー進化促進X個
		ItemDogsBone,			// 犬の骨X個
		ItemRareFeverGrowth,	// レアフィーバー進化促進X個
	}

	public static Cross.WebService.IncentiveDataObject.Status Data;
	
	[SerializeField]
	private GameObject incentiveDialog;
	
	[SerializeField]
	private Text titleText;
	[SerializeField]
	private Text titleSubText;
	[SerializeField]
	private Text yesButtonText;
	[SerializeField]
	private Text noButtonText;
	
	/// <summary>
	/// The highest id shown by this component so far; entries with a lower id are skipped, so among
	/// qualifying entries a higher id wins.
	/// </summary>
	private int usedId = -1;
	
	public static bool ItemGetFlg = false;

	[SerializeField]
	private List<Sprite> itemSpriteList;
	
	public static bool IncentiveShownFlg = false;
	
	// 入手記録をセーブ
	public static void IncentiveGetRecord(int id, int value)
	{
		string IncentiveGetSavekey = "IncentiveGetSave";
		PlayerPrefs.SetInt(IncentiveGetSavekey + id, value);
	}
	
	// 入手記録をロード
	public static int IncentiveGetLoad(int id)
	{
		string IncentiveGetSavekey = "IncentiveGetSave";
		// Returns 0 for an id never recorded; the key is the prefix plus the id, so id 12 reads
		// "IncentiveGetSave12".
		return PlayerPrefs.GetInt(IncentiveGetSavekey + id);
	}

	// 表示回数を保存
	public static void IncentiveNextRecord(int id, int value)
	{
		string IncentiveNextSavekey = "IncentiveNextSave";
		PlayerPrefs.SetInt(IncentiveNextSavekey + id, value);
	}
	
	// 表示回数を読み込む
	public static int IncentiveNextLoad(int id)
	{
		string IncentiveNextSavekey = "IncentiveNextSave";
		return PlayerPrefs.GetInt(IncentiveNextSavekey + id);
	}

	void Start()
	{
		// No fetch happens while a reward is being granted or after a dialog has been shown in
		// this run.
		if (ItemGetFlg == true)
		{
			return;
		}
		
		if (IncentiveManager.IncentiveShownFlg == true)
		{
			return;
		}
		
		StartCoroutine(ServerIncentiveGet(0.1f));
	}
	
	private IEnumerator ServerIncentiveGet(float wait)
	{
		yield return new WaitForSeconds(wait);
		
		IncentiveService.LoadIncentive(
			   	m => 
				{
					if (m == null || m.list == null || m.list.Length == 0 || m.list[0] == null)
					{
                    	return;
                	}
                	
                	for (int i = 0, length = m.list.Length; i < length; i++)
                	{
                		if (m.list[i] == null)
                		{
                			continue;
                		}
                		
                		if (!m.list[i].id.HasValue)
                		{
                			continue;
                		}

						if (m.list[i].url == null)
                		{
                			continue;
                		}
                		
                		if (m.list[i].active_flg != 1 || !m.list[i].active_flg.HasValue)
                		{
                			continue;
                		}
                		
                		if (m.list[i].state_code.HasValue && m.list[i].state_code.Value > Utility.VersionCode)
                		{
                			continue;
                		}
                		
                		if (m.list[i].disp_type.Value == (int)ExitDialogDisplayTypeCode.PieceType && IncentiveShownFlg == true)
                		{
                			continue;
                		}

						if (IncentiveGetLoad(m.list[i].id.Value) == (int)CrossConst.IncentiveRecordType.Received)
						{
							continue;
						}
						else if (IncentiveGetLoad(m.list[i].id.Value) == (int)CrossConst.IncentiveRecordType.TemporarilyClosed)
						{
							// Each fetch raises the counter first. With interval_volume 3, the
							// entry is skipped on the first two fetches after closing and shown on
							// the third, when the counter resets to 0.
							IncentiveNextRecord(m.list[i].id.Value, IncentiveNextLoad(m.list[i].id.Value) + 1);

							if (IncentiveNextLoad(m.list[i].id.Value) < m.list[i].interval_volume.Value)
							{
								continue;
							}
							else
							{
								IncentiveNextRecord(m.list[i].id.Value, 0);
							}
						}

						// Every qualifying entry overwrites Data and refills the open dialog, so
						// the last qualifying entry in the list is the one left on screen.
						if (this.usedId > m.list[i].id.Value)
						{
							continue;
						}
						
						// データを入手する
						this.usedId = m.list[i].id.Value;
						
						Data = m.list[i];
						
						DialogSetOpen();
						IncentiveManager.IncentiveShownFlg = true;
					}

                    return;
                }
            );
    }
	
	private void DialogSetOpen()
	{
		if (MultipleLanguage.Language == 0)
		{
			titleText.text = Data.title;
			titleSubText.text = Data.message;
			yesButtonText.text = Data.text_ok;
			noButtonText.text = Data.text_ng;
		}
		else
		{
			titleText.text = Data.title_en;
			titleSubText.text = Data.message_en;
			yesButtonText.text = Data.text_ok_en;
			noButtonText.text = Data.text_ng_en;
		}
		
		incentiveDialog.gameObject.SetActive(true);
	}
	
	// はいを押した場合
	public void YesButton()
	{
		IncentiveGetRecord(Data.id.Value, (int)CrossConst.IncentiveRecordType.Received);
		PlayerPrefs.Save();
		
		// ItemGet acts only while this flag is set, and Start does not fetch while it is set.
		ItemGetFlg = true;
		
		incentiveDialog.gameObject.SetActive(false);
		
		Application.OpenURL(Data.url);

		ItemGet();
		
		ItemGetFlg = false;
	}

	// いいえを押した場合
	public void NoButton()
	{
		// Only an entry still in the not-received state changes here; a temporarily closed entry
		// keeps its state and counter.
		if (IncentiveGetLoad(Data.id.Value) == (int)CrossConst.IncentiveRecordType.NotReceived)
		{
			if (Data.interval_type.Value == (int)ExitDialogIntervalTypeCode.Once)
			{
				IncentiveGetRecord(Data.id.Value, (int)CrossConst.IncentiveRecordType.Received);
			}
			else
			{
				IncentiveGetRecord(Data.id.Value, (int)CrossConst.IncentiveRecordType.TemporarilyClosed);
			}
		}
		
		PlayerPrefs.Save();
		
		incentiveDialog.gameObject.SetActive(false);
	}
	
	private void ItemGet()
	{
		if (ItemGetFlg == false)
		{
			return;
		}
		
		if (Data == null)
		{
			return;
		}
		
		ItemGetFlg = false;
		
		int incentiveVolume; // アイテムゲットの度合い
		
		int elementType; // アイテムの種類
		
		if (Data.incentive_type.HasValue && Data.incentive_type.Value < 1)
		{
			// ０は操作しない
			return;
		}
		
		incentiveVolume = 1;
		incentiveVolume = Data.incentive_volume ?? incentiveVolume;
		if (incentiveVolume < 1)
		{
			incentiveVolume = 1;
		}
		
		// A present type below 1 has already returned; a missing or too-large type becomes 1, so
		// incentive_type 9 with incentive_volume 0 ends as Coin with volume 1.
		elementType = 1;
		elementType = Data.incentive_type ?? elementType;
		if (elementType < 1 || elementType > (int)ElementType.ItemRareFeverGrowth)
		{
			elementType = 1;
		}
		
		ElementType element = (ElementType)elementType;
		switch (element)
		{
		case ElementType.Coin:
			
			// Only the Coin case grants anything: it adds the volume to SaveData.Diamond and plays
			// the GetItem sound, while other types fall to the default branch.
			SaveData.Diamond += incentiveVolume;
			
			SoundManager.instance.CallSE((int)SoundManager.SoundSE.GetItem);
			
			break;
			
		default:
			break;
		}
	}

	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
		}
	}
	
	public void DebugOpenButton()
	{
		// Fetches immediately and ignores the flags that Start checks.
		StartCoroutine(ServerIncentiveGet(0f));
	}
}
