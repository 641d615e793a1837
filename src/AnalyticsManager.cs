using UnityEngine;

/// <summary>
/// This class has no behaviour, so attaching it changes nothing.
/// </summary>
public class AnalyticsManager : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
}
