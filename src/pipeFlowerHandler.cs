/*
 * Moves this sprite between local y 150 and 270 in an endless tween loop and reacts when the
 * player sprite touches it. Rising, pausing, falling and pausing each schedule the next step
 * through a LeanTween completion or delayed callback, with every step lasting 2 seconds. A touch
 * from Sprite_Mario while no game over is running shrinks a big player back to scale 1; a small
 * player instead starts a game over and, after 0.4 seconds, is thrown upward with gravity on and
 * its box collider disabled.
 */
using UnityEngine;
using System.Collections;

public class pipeFlowerHandler : MonoBehaviour {

	private Vector3 temp;
	private GameObject go;

	private float upLimit = 270;
	private float downLimit = 150;
	private float flightTime = 2f;

	void Awake () {

		// Clears any tweens already on this object before Start begins the loop.
		LeanTween.cancel (this.gameObject);
	}

	void Start () {

		GetComponent<UISprite> ().depth = 1;
		moveUp ();
	}

	void moveUp () {

		LeanTween.moveLocalY (this.gameObject, upLimit, flightTime).setOnComplete (upperStay).setEase (LeanTweenType.easeOutSine);
	}

	void upperStay () {

		LeanTween.delayedCall (this.gameObject, 2, moveDown);
	}

	void moveDown () {
		
		LeanTween.moveLocalY (this.gameObject, downLimit, flightTime).setOnComplete (stayForSomeTime).setEase (LeanTweenType.easeInSine);
	}

	void stayForSomeTime () {

		LeanTween.delayedCall (this.gameObject, 2, moveUp);
	}

	void OnTriggerEnter (Collider other) {

		if (other.gameObject.name == "Sprite_Mario" && !GV.Instance.gameOverInProgress) {

			if (!GV.Instance.marioIsBig) {
				
				GV.Instance.marioWasUp = true;
				other.gameObject.rigidbody.useGravity = false;
				other.gameObject.rigidbody.isKinematic = true;
				GV.Instance.gameOverInProgress = true;
				GV.Instance.produceLavaSound = true;
				// Kept in a field so the delayed coroutine can still reach the player after its
				// wait.
				go = other.gameObject;
				StartCoroutine (endingAnimation ());
			} else {
				GV.Instance.marioIsBig = false;
				other.gameObject.GetComponent <UISpriteAnimation> ().namePrefix = "mario";
				GV.Instance.produceReducingSound = true;
				LeanTween.scale (other.gameObject, new Vector3 (1, 1, 1), 0.4f);
			}
		}
	}

	IEnumerator endingAnimation () {

		yield return new WaitForSeconds (0.4f);

		temp = Vector3.zero;

		temp.x = 0;
		temp.y = 5f;

		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;

		// Velocity 5 on y, with gravity back on, gives an upward hop before the fall.
		go.rigidbody.velocity = temp;

		go.GetComponent <BoxCollider> ().enabled = false;
	}

	void OnDestroy () {

		// Cancelling here stops pending callbacks from reaching this destroyed object.
		LeanTween.cancel (this.gameObject);
	}
}
