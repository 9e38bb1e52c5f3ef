/*
 * Handles a stomp on a robot's top trigger. It stops and swaps the parent's sprite and sets
 * dontShort, so the parent's side collision is ignored. The parent then drops 700 while spinning.
 * After 0.6 seconds the parent is destroyed.
 */
using UnityEngine;
using System.Collections;

public class GuardRobotTop : MonoBehaviour {
	void  OnTriggerEnter ( Collider  other  )
    {		 
		if(other.gameObject.name  == "Sprite_Mario" && Singleton<GV>.Instance.gameOverInProgress == false){
			transform.parent.GetComponent<UISpriteAnimation>().framesPerSecond = 0;
			Singleton<GV>.Instance.dontShort = true;
		print ("*********** TOP HIT ***********");
			Singleton<GV>.Instance.produceBadavaHittedSound = true;
			transform.parent.GetComponent<UISprite>().spriteName = "GuardRobot1" ;
			
			LeanTween.moveLocalY(transform.parent.gameObject, -700, 0.6f);
			// Clears dontShort when the 0.6-second spin ends, so side hits count again.
			LeanTween.rotateLocal(transform.parent.gameObject, new Vector3(0,0,880), 0.6f).setOnComplete(MakeShortFalse);
			StartCoroutine(endingAnimation());
		}
	}
	IEnumerator endingAnimation () {
		
		
		yield return new WaitForSeconds (0.6f);
		Destroy(transform.parent.gameObject);
	}
	
	void MakeShortFalse(){
		Singleton<GV>.Instance.dontShort = false;
	}
}
