/*
 * Deactivates its own object once timer seconds pass after each enable.
 */
using UnityEngine;

public class TimerActiveFalseObject : MonoBehaviour
{
	[SerializeField]
	float timer = 1f;

	float nowTimer = 1f;

	void OnEnable()
	{
		nowTimer = timer;
	}

	void Update()
	{
		nowTimer -= Time.deltaTime;
		if(nowTimer < 0)
		{
			gameObject.SetActive(false);
		}
	}
}
