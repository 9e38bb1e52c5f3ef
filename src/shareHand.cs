/*
 * Loops a pointer the same way as the score hand, but moving from local X 170 to 80: show, slide
 * 0.4 seconds, wait 0.2 seconds, hide, and restart after 0.4 seconds.
 */
using UnityEngine;

public class shareHand : MonoBehaviour {
	private Vector3 temp;
	
	// Use this for initialization
	void Start () {
		PossitionAppearAndMove();	
	}
	
	void PossitionAppearAndMove() {
		temp = gameObject.transform.localPosition ;
		temp.x = 170;
		
		gameObject.transform.localPosition = temp;
		gameObject.SetActive(true);
		
		
		
		
		
		LeanTween.moveLocalX(gameObject, 80, 0.4f).setOnComplete(Stay);
	}
	
	void Stay() {
		LeanTween.delayedCall(0.2f, DisAppearAndPossition);
	}
	
	void DisAppearAndPossition() {
		// The delayed call is not tied to the object being active, so the loop restarts even
		// though the object is hidden.
		gameObject.SetActive(false);
		
		LeanTween.delayedCall(0.4f, PossitionAppearAndMove);
	}
}
