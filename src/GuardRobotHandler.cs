/*
 * Moves a robot back and forth between random X targets while it bobs between local Y 68 and 80.
 * Its sprite animation restarts at random intervals. When Sprite_Mario collides while dontShort is
 * clear, a small player ends the game: the body is frozen, then after 0.4 seconds it is given
 * upward velocity 5 with its collider off. A big player is only scaled back to 1.
 */
using UnityEngine;
using System.Collections;

public class GuardRobotHandler : MonoBehaviour {
	GameObject go ;
	private Vector3 temp3;
	
	private Transform _thisTransform;
	
	private bool directionIsRight = true;
	private bool directionisUp = true;
	private float horSpeed = 2f; 
	private float rangeX; 
	
	// Use this for initialization
	void Start () {
		_thisTransform = this.transform;
		// The first target lies between 40 units right of the start and 1426.
		rangeX = Random.Range(_thisTransform.localPosition.x + 40, 1426);
		BlinkEye();
	}
	// Update is called once per frame
	void Update () {
		temp3 = _thisTransform.localPosition;
		if (directionIsRight) {
			
			temp3.x+=horSpeed; 
			
			
			if (temp3.x > rangeX) {
				temp3.x = rangeX;
				
				// The bounds use the position from before this frame's step. When that x minus 40
				// is at most 1140, both bounds are equal, so the next target is exactly 40 units
				// to the left.
				rangeX = Random.Range(_thisTransform.localPosition.x - 40, Mathf.Min(_thisTransform.localPosition.x - 40, 1140));
				
				directionIsRight = false;
			}
			
		} else {
			temp3.x-= horSpeed; 
			
			
			if (temp3.x < rangeX) {
				temp3.x = rangeX;
				
				// Going right again, the target is at least 40 units past the current position and
				// at most 1426.
				rangeX = Random.Range(_thisTransform.localPosition.x + 40,1426);
				
				directionIsRight = true;
			}			
			
			
			
		}
		
		if ( directionisUp) {
			// One unit per frame, like the horizontal step of 2, so the speed follows the frame
			// rate.
			temp3.y ++;
			
			if (temp3.y > 80) {
				temp3.y = 80;		
				directionisUp = false;
			}
		} else {
			temp3.y -- ;
			
			if (temp3.y < 68) {
				temp3.y = 68;		
				directionisUp = true;
			}	
			
			
				
		}
		
		_thisTransform.localPosition = temp3;
	}
	
	void BlinkEye(){
		gameObject.GetComponent<UISpriteAnimation>().Reset();
		// Reschedules itself, so the blink repeats every 0.8–3 seconds while the object exists.
		LeanTween.delayedCall(gameObject, Random.Range(0.8f,3f),BlinkEye);
	}
	
	void OnCollisionEnter(Collision collision) {
		
		if(collision.gameObject.name == "Sprite_Mario" && Singleton<GV>.Instance.gameOverInProgress == false && Singleton<GV>.Instance.dontShort == false ) {
			
				if (Singleton<GV>.Instance.marioIsBig == false){
					Singleton<GV>.Instance.marioWasUp = true;	
							
					// A kinematic body with gravity off holds the player still during the
					// 0.4-second pause before endingAnimation.
					collision.gameObject.rigidbody.useGravity = false;
			        collision.gameObject.rigidbody.isKinematic = true;	 
					Singleton<GV>.Instance.gameOverInProgress = true;			 
			
					Singleton<GV>.Instance.produceLavaSound = true;
			
					go = collision.gameObject ;
					StartCoroutine(endingAnimation());
				} else {
		
				Singleton<GV>.Instance.marioIsBig = false;
					
				collision.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				Singleton<GV>.Instance.produceReducingSound = true;	
				LeanTween.scale(collision.gameObject, new Vector3(1f,1f,1f), 0.4f);
			}
			
		}
			
		
	}
	
	
	IEnumerator endingAnimation () {
		
		
		yield return new WaitForSeconds (0.4f);
		
		temp3 = Vector3.zero ;
		temp3.x = 0;
		temp3.y = 5;
		
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		go.rigidbody.velocity = temp3;
		// With its collider disabled, the launched player falls through the level.
		go.GetComponent<BoxCollider>().enabled = false ;
		}
	
}
