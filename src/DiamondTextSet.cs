/*
 * Shows the diamond balance in a Text label and moves the shown figure toward SaveData.Diamond
 * over several frames instead of jumping. OnEnable finds the label and sets it to the current
 * balance; Update then steps nowDiamon toward the balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamondTextSet : MonoBehaviour {
	[SerializeField]
	private Text uILabel;
	/// <summary>
	/// A float, so fractional steps can add up between frames.
	/// </summary>
	private float nowDiamon;

	// Use this for initialization
	void OnEnable () {
		if (uILabel == null) {
			uILabel = gameObject.GetComponent<Text> ();
		}

		if (uILabel != null) {
			uILabel.text = HaveNum ().ToString ();
		}

		nowDiamon = ((float)HaveNum());
	}

	// Update is called once per frame
	void Update () {
		if (uILabel != null) {
			CoinCheck ();
		}
	}

	/********************************************************
	 * 
	 * 本処理プログラム
	 * 
	 * *****************************************************/

	private void CoinCheck() {

		if(nowDiamon < HaveNum()){
			// The step grows with the gap: it is 1 plus a tenth of the distance. From 0 toward 100
			// it moves 11, then 9.9 (reaching 20.9), and is clamped so it never passes the target.
			nowDiamon += (1.0f +  Mathf.Abs (Mathf.Abs (HaveNum ()) - Mathf.Abs (nowDiamon)) / 10.0f);
			if(nowDiamon > HaveNum())
			{
				nowDiamon = HaveNum();
			}

		}

		if(nowDiamon > HaveNum()){
			nowDiamon -= (1.0f + Mathf.Abs (Mathf.Abs (HaveNum ()) - Mathf.Abs (nowDiamon)) / 10.0f);
			if(nowDiamon < HaveNum())
			{
				nowDiamon = HaveNum();
			}

		}




		// The cast truncates, so 20.9 shows as 20.
		uILabel.text = ((int)nowDiamon).ToString ();
	}

	/********************************************
	 * 
	 * このプログラムは補助プログラムなので編集不要
	 * 
	 * ******************************************/

	private int HaveNum() {
		//設定ファイルから数値を返す
		return SaveData.Diamond;

	}





}
