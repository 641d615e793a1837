/*
 * Pins the object to vecKeep in each LateUpdate, after other movement; a zero vecKeep takes the
 * start position, and zKeep leaves z free.
 */
using UnityEngine;

/// <summary>
/// 引数の座標を保つ
/// </summary>
public class KeepWorldPosition : MonoBehaviour
{

	public Vector3 vecKeep;
	[SerializeField]
	bool zKeep = false;

	void Start()
	{
		if (vecKeep == Vector3.zero)
		{
			vecKeep = gameObject.transform.position;
		}
	}

	void LateUpdate()
	{
		if (!zKeep) {
			gameObject.transform.position = vecKeep;
		} else {
			gameObject.transform.position = new Vector3 (vecKeep.x, vecKeep.y, gameObject.transform.position.z);
		}
	}
}
