using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the whole screen in or out over a time, then calls back once. Created on first use and
/// kept across scenes, so a fade-out started in one scene ends in the next.
/// </summary>
public class ScreenFadeManager : MonoBehaviour
{
	private static ScreenFadeManager instance;

	/// <summary>Alpha of the fade colour: 1 hides the screen, 0 shows it.</summary>
	public float Alpha { get; private set; }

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
		StartCoroutine(Fade(1f, 0f, time, callback));
	}

	public void FadeOut(float time, Color color, Action callback)
	{
		StopAllCoroutines();
		StartCoroutine(Fade(0f, 1f, time, callback));
	}

	private IEnumerator Fade(float from, float to, float time, Action callback)
	{
		float elapsed = 0f;
		while (elapsed < time)
		{
			Alpha = from + (to - from) * (elapsed / time);
			yield return null;
			elapsed += Time.unscaledDeltaTime;
		}
		Alpha = to;
		if (callback != null)
		{
			callback();
		}
	}
}
