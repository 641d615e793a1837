/*
 * Sends one stage-history record with fixed sample values when started.
 */
using UnityEngine;
using System.Security.Cryptography;
using Cross;

public class Evvibex : MonoBehaviour {

	// Use this for initialization
	void Start () {

		ServiceHistory.InsertStageHistory2(1, 2, "3", 4, 5, 6, 7, 8, 9);
	}


}
