/*
 * Waits 0.8 seconds after the scene starts, then loads the gamePlay scene.
 */
using UnityEngine;
using System.Collections;

public class newScene : MonoBehaviour {

	void Start () {

		StartCoroutine (endingAnimation ());
	}

	IEnumerator endingAnimation () {

		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel ("gamePlay");
	}
}
