/*
 * Plays an open animation on the "Frame" and "Back Filter" children each time the object is
 * enabled. Close or Tap swaps in the close animations and then deactivates the object after a
 * short timer. Open only activates the object, so the OnEnable setup has to run before End can use
 * the animators. The fast flag speeds both animators up by 1.5 and shortens the close timer by the
 * same factor.
 */
using UnityEngine;

public class DialogOpenClose : MonoBehaviour
{
	private GameObject frame;
	private GameObject backFilter;	
	
	private Animator frameAnim;
	private Animator backFilterAnim;	
	
	/// <summary>
	/// These assets are loaded from Resources only to supply a runtimeAnimatorController to the two
	/// child animators.
	/// </summary>
	private Animator dialogFrameOpenAnim;
	private Animator dialogFrameCloseAnim;	
	private Animator dialogFilterOpenAnim;
	private Animator dialogFilterCloseAnim;	
	
	private float closeTimer = 1f;
	private bool closeFlg = false;	
	/// <summary>
	/// Set by the first End call and cleared only in OnEnable, so repeated Close or Tap calls
	/// during one closing do nothing.
	/// </summary>
	private bool tapedFlg = false;
	[SerializeField]
	private bool fast; // ゆっくり否か
	
	void OnEnable()
	{
		tapedFlg = false;
		closeFlg = false;
		
		frame = this.gameObject.transform.FindChild("Frame").gameObject;	
		frameAnim = frame.GetComponent<Animator>();
		if (frameAnim == null)
		{
			frameAnim = frame.AddComponent<Animator>();
		}
		
		backFilter = this.gameObject.transform.FindChild("Back Filter").gameObject;	
		backFilterAnim = backFilter.GetComponent<Animator>();
		if (backFilterAnim == null)
		{
			backFilterAnim = backFilter.AddComponent<Animator>();
		}
		
		string frameOpenAnimation = "Animation/DialogFrameOpenAnimation";
		dialogFrameOpenAnim = Resources.Load<Animator>(frameOpenAnimation);
		string filterOpenAnimation = "Animation/DialogFilterOpenAnimation";
		dialogFilterOpenAnim = Resources.Load<Animator>(filterOpenAnimation);
		
		string frameCloseAnimation = "Animation/DialogFrameCloseAnimation";
		dialogFrameCloseAnim = Resources.Load<Animator>(frameCloseAnimation);
		string filterCloseAnimation = "Animation/DialogFilterCloseAnimation";
		dialogFilterCloseAnim = Resources.Load<Animator>(filterCloseAnimation);
		
		frameAnim.runtimeAnimatorController = dialogFrameOpenAnim.runtimeAnimatorController;
		backFilterAnim.runtimeAnimatorController = dialogFilterOpenAnim.runtimeAnimatorController;
		
		if (fast == true)
		{
			frameAnim.speed = 1.5f;
			backFilterAnim.speed = 1.5f;
		}
	}
	
	// 開く
	public void Open()
	{
		this.gameObject.SetActive(true);
	}	
	
	// 閉じる
	public void Close()
	{
		// 出ていくエフェクトを出す
		End();
	}
	
	// 画面をタッチ
	public void Tap()
	{
		// 出ていくエフェクトを出す
		End();		
	}
	
	private void End()
	{
		if (tapedFlg == true)
		{
			return;
		}
		
		frameAnim.runtimeAnimatorController = null;
		frameAnim.runtimeAnimatorController = dialogFrameCloseAnim.runtimeAnimatorController;
		frameAnim.gameObject.SetActive(true);

		backFilterAnim.runtimeAnimatorController = null;
		backFilterAnim.runtimeAnimatorController = dialogFilterCloseAnim.runtimeAnimatorController;
		backFilterAnim.gameObject.SetActive(true);
		
		closeFlg = true;
		closeTimer = 0.5f;
		if (fast == true)
		{
			// 0.5 / 1.5 gives about 0.33 seconds, matching the animators' 1.5 speed.
			closeTimer /= 1.5f;
		}
		
		tapedFlg = true;
	}
	
	void Update()
	{
		if (closeFlg == true)
		{
			// Time.deltaTime is zero while the time scale is zero, so a fixed 0.015 is taken each
			// frame instead; 0.5 seconds then lasts about 34 frames.
			if (Time.deltaTime == 0)
			{
				closeTimer -= 0.015f;
			}
			else
			{
				closeTimer -= Time.deltaTime;
			}
			
			if(closeTimer < 0f)
			{
				// Enabling the object again reruns OnEnable, which resets both flags and restores
				// the open animation.
				this.gameObject.SetActive(false);
				closeFlg = false;
			}
		}
	}
}
