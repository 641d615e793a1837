/*
 * Switches scenes behind a black fade. SceneChangeStart loads the target asynchronously with
 * activation held back and starts a fade-out. Update activates the scene once the fade has
 * finished and loading has reached 0.9, the point where Unity waits while activation is
 * disallowed. Each scene's instance registers itself in OnLevelWasLoaded, which Start also calls,
 * and fades in only when the previous scene left through SceneChangeStart.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// シーン切替クラス
/// </summary>
public class SceneChanger : MonoBehaviour
{
	public static SceneChanger instance; // インスタンス
	
	private bool sceneChangePush; // シーン切替がすでに押されたかどうか
	private bool sceneChangeOk; // シーン切替OKのフラグ
	private bool sceneNextFlg; // シーン切替のフラグ
	private AsyncOperation async; // 読み込み用オブジェクト

	public static bool FadeOffFlg = false;
	
	void Start()
	{
		OnLevelWasLoaded();
	}
	
	void OnLevelWasLoaded()
	{
		// The very first instance sets FadeOffFlg, so the opening scene appears without a fade-in.
		if(instance == null)
		{
			FadeOffFlg = true;
		}
		
		instance = this; // 自身のインスタンスを格納
		
		sceneChangePush = false; // シーン切替がすでに押されたかどうか
		sceneNextFlg = false; // シーンを次に切り替えるかどうか
		sceneChangeOk = false; // シーン切替OKかどうか
		async = null; // 同期情報

		if (!FadeOffFlg)
		{
			ScreenFadeManager.Instance.FadeIn(0.2f, Color.black, () => 
				{
					Debug.Log("フェードイン完了");
				}
			);
		}
		
		// Reset to true, so the next scene skips the fade-in unless SceneChangeStart clears the
		// flag first.
		FadeOffFlg = true;
	}
	
	void Update()
	{
		if(async == null)
		{
			return;
		}
		
		if(sceneNextFlg)
		{
			return;
		}
		
		
		if(async.progress >= 0.9f && sceneChangeOk == true)
		{
			async.allowSceneActivation = true;
			this.sceneNextFlg = true;
		}
	}

	public static void SceneChangeStart(int sceneNum)
	{
		// Without a registered instance the scene loads at once, with no fade.
		if(instance == null)
		{
			Application.LoadLevel(sceneNum);
			return;
		}
		
		// Repeated calls are ignored until the next scene's OnLevelWasLoaded resets this flag.
		if(instance.sceneChangePush == true)
		{
			return;
		}
		
		instance.sceneChangePush = true;
		FadeOffFlg = false;
		instance.async = Application.LoadLevelAsync(sceneNum);
		instance.async.allowSceneActivation = false;// この行を入れておくと、読み込みが終わっても、シーンがアクティブにならない
		// The fade callback sets sceneChangeOk and Update checks the load progress, so activation
		// waits for whichever finishes last, the fade or the load.
		ScreenFadeManager.Instance.FadeOut(0.2f, Color.black, () => 
			{
				Debug.Log("フェードイン完了");
				instance.sceneChangeOk = true;
			}
		);		
	}
	
	public static void SceneChangeStart(string sceneName)
	{
		if(instance == null)
		{
			Application.LoadLevel(sceneName);
			return;
		}
		
		if(instance.sceneChangePush == true)
		{
			return;
		}
		
		instance.sceneChangePush = true;
		FadeOffFlg = false;
		instance.async = Application.LoadLevelAsync(sceneName);
		instance.async.allowSceneActivation = false;// この行を入れておくと、読み込みが終わっても、シーンがアクティブにならない
		
		ScreenFadeManager.Instance.FadeOut(0.2f, Color.black, () => 
		   	{
				Debug.Log("フェードイン完了");
				instance.sceneChangeOk = true;
			}
		);		
	}

	public static void SceneChangeStart(string sceneName, float fadeTime)
	{
		if(instance == null)
		{
			Application.LoadLevel(sceneName);
			return;
		}
		
		if(instance.sceneChangePush == true)
		{
			return;
		}
		
		instance.sceneChangePush = true;
		FadeOffFlg = false;
		instance.async = Application.LoadLevelAsync(sceneName);
		instance.async.allowSceneActivation = false;// この行を入れておくと、読み込みが終わっても、シーンがアクティブにならない
		
		ScreenFadeManager.Instance.FadeOut(fadeTime, Color.black, () => 
		   	{
				Debug.Log("フェードイン完了");
				instance.sceneChangeOk = true;
			}
		);		
	}
}
