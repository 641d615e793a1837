/*
 * Shows the end-of-game dialog: in setting-based games it only reveals the normal node, while in
 * stage games it records whether the stage was cleared and fills the result, stage number and
 * right-button labels. The right button then uses the same cleared flag and stage limits to start
 * the next stage, return to the stage scene, or restart. A nonzero gc.gameValue.isJapanese selects
 * the English strings throughout, zero the Japanese ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEndDialog : MonoBehaviour {
	[SerializeField] GameController gc;

	[SerializeField] Text stageMainText;
	[SerializeField] Text stageRightButtonText;
	[SerializeField] EscapeManeger escapeManeger;

	/// <summary>
	/// Last result passed to Open; read by NextStage and StageRightButtonPush, and reused when the
	/// object is enabled again.
	/// </summary>
	bool _cleard = false;

	[SerializeField] GameObject normalGameNode;
	[SerializeField] GameObject stageGameNode;

    [SerializeField] Text stageText;
	/// <summary>
	/// 通常ゲームの終了ダイアログを表示
	/// </summary>
	public void Open (){
		Open (this._cleard);
	}
	/// <summary>
	/// ステージゲームの終了ダイアログを表示
	/// </summary>
	/// <param name="cleard">If set to <c>true</c> cleard.</param>
	public void Open ( bool cleard ){
		if (ReversiSingleton.instance.gameSetupInfo.useSetting) {
			this.normalGameNode.gameObject.SetActive (true);
		} else {
			this.stageGameNode.gameObject.SetActive (true);
			this._cleard = cleard;
			if (NextStage ()) {
				this.stageRightButtonText.text = gc.gameValue.isJapanese != 0 ? 
					"NextStage" : "次のステージへ";
			} else {
				if (this._cleard) {
					if (ReversiSingleton.instance.gameSetupInfo.specialStage) {
						this.stageRightButtonText.text = gc.gameValue.isJapanese != 0 ? 
							"NormalStage" : "通常ステージへ";
					} else {
						this.stageRightButtonText.text = gc.gameValue.isJapanese != 0 ? 
							"SpecialStage" : "特殊ステージへ";
					}
				} else {
					this.stageRightButtonText.text = gc.gameValue.isJapanese != 0 ? 
						"Retry" : "リトライ";
				}
			}

			if (cleard) {
				this.stageMainText.text = gc.gameValue.isJapanese != 0 ? 
					"Success!" : "成功!";
			} else {
				this.stageMainText.text = gc.gameValue.isJapanese != 0 ? 
					"Failure" : "失敗";
			}

		    string stageNumText = ReversiSingleton.instance.gameSetupInfo.nowStageNum.ToString();
		    stageText.text = (gc.gameValue.isJapanese != 0) ? "Stage " + stageNumText : "ステージ " + stageNumText;
        }

		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// True only if cleared and another stage exists in the current list: with stageLength 10,
	/// stage 9 gives 10, which is not over 10, so true; stage 10 gives 11, so false.
	/// </summary>
	bool NextStage (){
		if (ReversiSingleton.instance.gameSetupInfo.specialStage) {
			return this._cleard && !(ReversiSingleton.instance.gameSetupInfo.nowStageNum + 1 > ReversiSpecialStageManager.stageLength);
		}
		return this._cleard && !(ReversiSingleton.instance.gameSetupInfo.nowStageNum + 1 > ReversiCPUStageManager.stageLength);
	}

	/// <summary>
	/// Re-enabling redraws the dialog with the stored result rather than a new one.
	/// </summary>
	void OnEnable ()
	{
		Open (this._cleard);
	}

	public void StageRightButtonPush ()
	{
		// まだ新しいステージがある場合、次のステージを開始する
		if (NextStage ()) {
			ReversiSingleton.instance.StageStart (ReversiSingleton.instance.gameSetupInfo.nowStageNum + 1);
			escapeManeger.OnNewGameButtonClicekedInMain ();
		} else {
			if (this._cleard) {
				if (ReversiSingleton.instance.gameSetupInfo.specialStage) {
					StageRootManager.SelectTab = 0;
				} else {
					StageRootManager.SelectTab = 1;
				}
				SceneChanger.SceneChangeStart ("Stage");
			} else {
				escapeManeger.OnNewGameButtonClicekedInMain ();
			}
		}
	}
}
