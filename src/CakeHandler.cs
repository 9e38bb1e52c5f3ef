/*
 * Bumps a block when the object named Sprite_Mario collides with it and, on the first bump,
 * releases the cake object. Each bump tweens the block up 0.03 and back down. The first return
 * sets GV.doneWithCake and switches the block to the "simple" sprite. It then lifts the cake 0.14
 * over 0.4 seconds, frees the cake to move in X and Y, and sets cakeIsReadyToMove.
 */
using UnityEngine;

public class CakeHandler : MonoBehaviour {
	public GameObject cake;
	private float initialPossition;
	
	// Use this for initialization
	void Start () {
		// Saved once, so every return tween lands on the starting height instead of wherever a
		// bump left the block.
		initialPossition = this.transform.position.y;
	}
	
	void OnCollisionEnter(Collision collision) {
		
		if(collision.gameObject.name == "Sprite_Mario" && Singleton<GV>.Instance.gameOverInProgress == false ) {
			Singleton<GV>.Instance.produceBumpedSound = true;
			
			// A block already showing "simple" no longer moves, but the bump sound flag above is
			// still set.
			if (gameObject.GetComponent<UISprite>().spriteName != "simple") {
				LeanTween.moveY(gameObject, transform.position.y + 0.03f, 0.07f).setOnComplete(goBackToPossition);
			}
		}
	}
	void goBackToPossition(){
		
		// The flag lives in GV, so the cake release happens at most once for the shared game
		// state, not once per block.
		if (Singleton<GV>.Instance.doneWithCake == false) {
			Singleton<GV>.Instance.doneWithCake = true;
			
			
			LeanTween.moveY(gameObject, initialPossition, 0.07f).setOnComplete(animateCake);
			
			gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 0 ;
			gameObject.GetComponent<UISprite>().spriteName = "simple" ;
		} else {
			LeanTween.moveY(gameObject, initialPossition, 0.07f);
		}
		
		
	}
	
	void animateCake(){
		LeanTween.moveY(cake, (cake.transform.position.y + 0.14f), 0.4f).setOnComplete(cakeAnimationComplete);
	}
	
	void cakeAnimationComplete(){
		// Constraints are cleared and then set again: Z position and all rotations stay frozen, so
		// the cake's rigidbody can move only in X and Y.
		cake.transform.rigidbody.constraints = RigidbodyConstraints.None ;
		cake.transform.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ ;
		Singleton<GV>.Instance.cakeIsReadyToMove = true;
	}
}
