/*
 * Places a falling fire hazard at GV.possitionToInstantiate1 and destroys it five seconds after it
 * drops below local Y -500. Contact with Sprite_Mario either ends the game or shrinks a big
 * player. The game-over sequence matches the robot's: the body is frozen, then after 0.4 seconds
 * launched up at 5 with its collider off.
 */
using UnityEngine;
using System.Collections;

public class dropFire : MonoBehaviour {

	private Vector3 temp;
	GameObject go;
	
		private Transform _thisTransform;
	
	bool destroyCalled;
	// Use this for initialization
	void Start () {
		_thisTransform = transform;
		_thisTransform.position = Singleton<GV>.Instance.possitionToInstantiate1;
	}
	
	// Update is called once per frame
	void Update () {
			
		// This check runs every frame once the fire is below -500, so destroyCalled keeps it to a
		// single delayed destroy.
		if (_thisTransform.localPosition.y < - 500 && destroyCalled == false) {
			LeanTween.delayedCall(5,Dest);
			destroyCalled = true;
		}
	}
	
	void  OnTriggerEnter ( Collider  other  )
    {
		if(other.gameObject.name  == "Sprite_Mario" && Singleton<GV>.Instance.gameOverInProgress == false){
	
			// A big player survives but is shrunk back to scale 1; a small one triggers game over.
			if (Singleton<GV>.Instance.marioIsBig == false){

				Singleton<GV>.Instance.marioWasUp = true ;   
				other.gameObject.rigidbody.useGravity = false;
		        other.gameObject.rigidbody.isKinematic = true;	
				Singleton<GV>.Instance.gameOverInProgress = true;			
				Singleton<GV>.Instance.produceLavaSound = true;
			
					go = other.gameObject ;
					StartCoroutine(endingAnimation());
				} else {
		
				Singleton<GV>.Instance.marioIsBig = false;
				other.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				Singleton<GV>.Instance.produceReducingSound = true;	
				
				LeanTween.scale(other.gameObject, new Vector3(1f,1f,1f), 0.4f);
			}
		}
	}
	
	
	IEnumerator endingAnimation () {		
		
		// The pause leaves the player frozen at the point of contact before the launch.
		yield return new WaitForSeconds (0.4f);
		
		temp = Vector3.zero ;
		temp.x = 0;
		temp.y = 5;
		
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		go.rigidbody.velocity = temp;
		// With its collider disabled, the launched player falls through the level.
		go.GetComponent<BoxCollider>().enabled = false ;
		}
	
	void Dest(){
		Destroy(gameObject);
	}
}
