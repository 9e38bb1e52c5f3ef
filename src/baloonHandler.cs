/*
 * Moves the object endlessly between random local points, each tween starting the next when it
 * completes. Duration is .1 s per unit of distance, so a 200 unit hop takes 20 s.
 */
using UnityEngine;

public class baloonHandler : MonoBehaviour {
	int newX;
	int newY;

	// Use this for initialization
	void Start () {
		TakeNextMove();
	}
	
	void TakeNextMove() {
		newX = Random.Range(-576, 576);
		newY = Random.Range(60, 310);
		LeanTween.moveLocal(gameObject, new Vector3(newX, newY, gameObject.transform.localPosition.z), .1f * Vector3.Distance(gameObject.transform.localPosition, new Vector3(newX, newY, gameObject.transform.localPosition.z))).setOnComplete(TakeNextMove);
	}
}
