/*
 * Power-up that slides along x once cakeIsReadyToMove is set. Hitting the pipe reverses it and
 * turns off its gravity. When it touches the player while moving and before game over, the player
 * grows to scale 1.5 and marioIsBig is set, then the cake is destroyed.
 */
using UnityEngine;

public class cakeMovement : MonoBehaviour {
	bool directionIsRight = true;
	Vector3 temp;

	/// <summary>
	/// Steps .016 per physics tick, so speed follows the fixed timestep, not frame rate.
	/// </summary>
	void FixedUpdate() {
		if(Singleton<GV>.Instance.cakeIsReadyToMove) {
			if(directionIsRight) {
				temp = transform.position;
				temp.x += .016f;
				transform.position = temp;
			} else {
				temp = transform.position;
				temp.x -= .016f;
				transform.position = temp;
			}
		}
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.name == "Sprite_Pipe" && !Singleton<GV>.Instance.gameOverInProgress) {
			directionIsRight = !directionIsRight;
			transform.rigidbody.useGravity = false;
		} else if (collision.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress && Singleton<GV>.Instance.cakeIsReadyToMove) {
			collision.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
			LeanTween.scale(collision.gameObject, new Vector3(1.5f, 1.5f, 1.5f), .4f);
			Singleton<GV>.Instance.marioIsBig = true;
			Singleton<GV>.Instance.produceBigingSound = true;
			Destroy(gameObject);
		}
	}
}
