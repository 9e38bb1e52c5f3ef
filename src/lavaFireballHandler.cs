/*
 * Fireball that loops: it rises to local y 350 over 1 s easing out, falls to -30 easing in, waits
 * 2 s and repeats. Awake and OnDestroy cancel tweens tied to this object at both ends of its life.
 * A touch from a small player sets game over, and .4 s later the player is thrown up with physics
 * on and its collider off. A big player only shrinks back to scale 1 with no grace window.
 */
using UnityEngine;
using System.Collections;

public class lavaFireballHandler : MonoBehaviour {
	bool movingUp = true;
	Vector3 temp;
	float upLimit = 350;
	float downLimit = -30;
	float flightTime = 1f;
	GameObject go;

	void Awake () {
		LeanTween.cancel(gameObject);
	}
	
	void Start () {
		moveUp();
	}

	void moveUp() {
		LeanTween.moveLocalY(gameObject, upLimit, flightTime).setOnComplete(moveDown).setEase(LeanTweenType.easeOutSine);
	}

	void moveDown () {
		LeanTween.moveLocalY(gameObject, downLimit, flightTime).setOnComplete(stayForSomeTime).setEase(LeanTweenType.easeInSine);
	}

	void stayForSomeTime () {
		LeanTween.delayedCall(gameObject, 2, moveUp);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress) {
			if(!Singleton<GV>.Instance.marioIsBig) {
				Singleton<GV>.Instance.marioWasUp = true;
				other.gameObject.rigidbody.useGravity = false;
				other.gameObject.rigidbody.isKinematic = true;
				Singleton<GV>.Instance.gameOverInProgress = true;
				Singleton<GV>.Instance.produceLavaSound = true;
				go = other.gameObject;
				StartCoroutine(endingAnimation());
			} else {
				Singleton<GV>.Instance.marioIsBig = false;
				other.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				Singleton<GV>.Instance.produceReducingSound = true;
				LeanTween.scale(other.gameObject, new Vector3(1f, 1f, 1f), .4f);
			}
			
		}
	}

	IEnumerator endingAnimation () {
		yield return new WaitForSeconds(.4f);
		gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 0;
		temp = Vector3.zero;
		temp.x = 0f;
		temp.y = 5f;
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		go.rigidbody.velocity = temp;
		go.GetComponent<BoxCollider>().enabled = false;
	}

	void OnDestroy() {
		LeanTween.cancel(gameObject);
	}
}
