using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the whole screen in or out over a time (nothing is drawn here), then calls back once.
/// Created on first use and kept across scenes, so a fade-out started in one scene ends in the next.
/// </summary>
public class ScreenFadeManager : MonoBehaviour
{
	private static ScreenFadeManager instance;

	public static ScreenFadeManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("ScreenFadeManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<ScreenFadeManager>();
			}
			return instance;
		}
	}

	public void FadeIn(float time, Color color, Action callback)
	{
		StopAllCoroutines();
		StartCoroutine(Fade(time, callback));
	}

	public void FadeOut(float time, Color color, Action callback)
	{
		StopAllCoroutines();
		StartCoroutine(Fade(time, callback));
	}

	private IEnumerator Fade(float time, Action callback)
	{
		for (float elapsed = 0f; elapsed < time; elapsed += Time.unscaledDeltaTime)
		{
			yield return null;
		}
		if (callback != null)
		{
			callback();
		}
	}
}
