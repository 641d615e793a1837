/*
 * Mirrors three notification flags from SaveData into toggles when enabled, and writes a toggle's
 * new state back as 1 or 0, saving PlayerPrefs each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationSetting : MonoBehaviour {
	[SerializeField] Toggle lifeToggle;
	[SerializeField] Toggle divineToggle;
	[SerializeField] Toggle informationToggle;

	/// <summary>
	/// False until Start, so the change handlers ignore value-change events raised by the first
	/// OnEnable's isOn assignments.
	/// </summary>
	bool endIni;

	void OnEnable ()
	{
		this.lifeToggle.isOn = SaveData.NoticeLife == 1 ? true : false;
		this.divineToggle.isOn = SaveData.NoticeDivine == 1 ? true : false;
		this.informationToggle.isOn = SaveData.NoticeReturn == 1 ? true : false;
	}

	void Start ()
	{
		this.endIni = true;
	}

	public void LifeActiveChange ()
	{
		if( !this.endIni ) {
			return;
		}
		SaveData.NoticeLife = this.lifeToggle.isOn ? 1 : 0;
		PlayerPrefs.Save ();
	}

	public void DivineActiveChange ()
	{
		if( !this.endIni ) {
			return;
		}
		SaveData.NoticeDivine = this.divineToggle.isOn ? 1 : 0;
		PlayerPrefs.Save ();
	}

	public void informationActiveChange ()
	{
		if( !this.endIni ) {
			return;
		}
		SaveData.NoticeReturn = this.informationToggle.isOn ? 1 : 0;
		PlayerPrefs.Save ();
	}
}
