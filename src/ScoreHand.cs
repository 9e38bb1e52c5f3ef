/*
 * Loops a pointing animation: place at local X -300, show, slide to -240 in 0.4 seconds, wait 0.2
 * seconds, hide, and start again after 0.4 seconds. Each step schedules the next through LeanTween
 * callbacks.
 */
using UnityEngine;

public class ScoreHand : MonoBehaviour {
	
	private Vector3 temp;
	
	// Use this for initialization
	void Start () {
		PossitionAppearAndMove();	
	}
	
	void PossitionAppearAndMove() {
		temp = gameObject.transform.localPosition ;
		temp.x = -300;
		
		gameObject.transform.localPosition = temp;
		gameObject.SetActive(true);
		
		
		
		
		
		LeanTween.moveLocalX(gameObject, -240, 0.4f).setOnComplete(Stay);
	}
	
	void Stay() {
		LeanTween.delayedCall(0.2f, DisAppearAndPossition);
	}
	
	void DisAppearAndPossition() {
		// The next cycle comes from a delayed call rather than from Update, so it still runs while
		// the object is inactive and turns it back on.
		gameObject.SetActive(false);
		
		LeanTween.delayedCall(0.4f, PossitionAppearAndMove);
	}
	
}
