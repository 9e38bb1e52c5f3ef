/*
 * Bumps a question block once when Sprite_Mario hits it. It switches the block to the "simple"
 * sprite, sets the bump and coin sound flags, and launches the assigned coin upward with gravity.
 * The block tweens up 0.03 and back to its start height.
 */
using UnityEngine;

public class QuestionHandler : MonoBehaviour {
	public GameObject coin;
	private Vector3 temp;
	private float initialPossition;
	// Use this for initialization
	void Start () {
		initialPossition = this.transform.position.y;
	}
	
	void OnCollisionEnter(Collision collision) {
		
		if(collision.gameObject.name == "Sprite_Mario" && Singleton<GV>.Instance.gameOverInProgress == false) {
			
			// The sprite name marks a used block, so each block moves and gives its coin only
			// once.
			if (gameObject.GetComponent<UISprite>().spriteName != "simple") {
			Singleton<GV>.Instance.produceBumpedSound = true;
			LeanTween.moveY(gameObject, transform.position.y + 0.03f, 0.07f).setOnComplete(goBackToPossition);
			gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 0 ;
			gameObject.GetComponent<UISprite>().spriteName = "simple" ;
			
				coin.transform.rigidbody.useGravity = true;
				Singleton<GV>.Instance.produceCoinSound = true;
			temp = coin.transform.rigidbody.velocity ;
			// Keeps the coin's X and Z velocity and sets its upward speed to 3.5.
			temp.y = 3.5f;
			coin.transform.rigidbody.velocity = temp ;
							
			}
		}
	}
	void goBackToPossition(){
		
		LeanTween.moveY(gameObject, initialPossition, 0.07f);
		
	}
}
