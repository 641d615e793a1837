using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both callbacks are empty, so this component has no effect at runtime.
/// </summary>
public class ProbabilityRatio : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
