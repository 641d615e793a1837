/*
 * Destroys its GameObject once its local position leaves a rectangle centred on the parent's
 * origin. The rectangle is ±250 on x and ±450 on y by default, or uses the inspector limits when
 * setFlg is on.
 */
using UnityEngine;

public class DestroyObjectDistance : MonoBehaviour
{
	[SerializeField]
	private bool setFlg; // 設定変更を使用するか否か
	[SerializeField]
	private float limitX = 250f; // 削除するX座標
	[SerializeField]
	private float limitY = 450f; // 削除するY座標
	private float limitTempX = 250f; // 削除するX座標のデフォルト
	private float limitTempY = 450f; // 削除するY座標のデフォルト
	
	void Start()
	{
		if (setFlg)
		{
			limitTempX = limitX; // 削除するX座標
			limitTempY = limitY; // 削除するY座標
		}
	}
	
	void Update ()
	{
		// The bounds are inclusive: with the default limit, x = 250 or x = -250 already destroys
		// the object.
		if (this.transform.localPosition.x >= limitTempX)
		{
			// オブジェクトを削除する
			Destroy(this.gameObject);
		}
		else if (this.transform.localPosition.x <= -limitTempX)
		{
			// オブジェクトを削除する
			Destroy(this.gameObject);
		}
		
		if (this.transform.localPosition.y >= limitTempY)
		{
			// オブジェクトを削除する
			Destroy(this.gameObject);
		}
		else if (this.transform.localPosition.y <= -limitTempY)
		{
			// オブジェクトを削除する
			Destroy(this.gameObject);
		}
	}
}
