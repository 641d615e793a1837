/*
 * Logs, every frame, the world-space distance from this object to the assigned target, and does
 * nothing while no target is set.
 */
using UnityEngine;

public class DebugTwoDistance : MonoBehaviour 
{
	[SerializeField]
	private GameObject targetObject;

	// Update is called once per frame
	void Update () 
	{
		if (targetObject != null)
		{
			float result = Vector3.Distance(this.transform.position, targetObject.transform.position);
			
			Debug.Log(result);
		}
	}
}
