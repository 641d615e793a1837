/*
 * Once the Title scene has loaded, each frame sets the target object active exactly when the
 * watched camera's viewport starts at y 0 with full height. Before that, nothing changes.
 */
using UnityEngine;

public class iOSBackground : MonoBehaviour {

	//アクティヴかどうかを見るべきカメラ（main)
	[SerializeField]
	private Camera activeCheckCamera;

	//トグの対象
	[SerializeField]
	private GameObject activeCheckObject;

	//Title画面になってから判定させる
	private bool titleOkFlag = false;

	// Update is called once per frame
	void Update () {
		if (activeCheckCamera == null || activeCheckObject == null)
			return;

		//読み込み終了地点(Title)でフラグを立てる
		if (!titleOkFlag && Application.loadedLevelName == "Title") {
			// The flag is never cleared, so the check keeps running after Title is left.
			titleOkFlag = true;
		}

		//フラグ降りてたらやめる
		if (!titleOkFlag)
			return;

		//チェック
		activeCheckObject.SetActive (activeCheckCamera.rect.y == 0 && activeCheckCamera.rect.height == 1);
	}
}
