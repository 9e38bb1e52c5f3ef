/*
 * Walks an enemy along x, turns it around on hurdles or other enemies, and reacts to the player on
 * contact through shared flags in Singleton<GV>. Start places it by badavaNum: the first copy
 * draws a random x and stores it in firstPossitionX, and the later copies offset from it, so
 * BadavaOne has to start before Two and Three. A small player touching it ends the game, and a
 * coroutine then knocks the player off screen. A big player shrinks instead and gets a 2 second
 * grace window through sponningInProgress. The child "top" collider is also turned off for 2.2
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class badavaHandler : MonoBehaviour {
	Vector3 temp;
	bool directionIsRight;
	bool directionEntertained;
	GameObject go;
	Transform _thisTransform;

	// Use this for initialization
	void Start () {
		_thisTransform = transform;
		// Example: a first x of 3.0 puts the second copy at 3.26 and the third at 3.52, with y
		// fixed at .81.
		if(Singleton<GV>.Instance.badavaNum == GV.BadavaNumber.BadavaOne) {
			Singleton<GV>.Instance.firstPossitionX = Random.Range(1.8f, 4.2f);
			_thisTransform.position = new Vector3(Singleton<GV>.Instance.firstPossitionX, .81f, 0);
		} else if(Singleton<GV>.Instance.badavaNum == GV.BadavaNumber.BadavaTwo) {
			_thisTransform.position = new Vector3(Singleton<GV>.Instance.firstPossitionX + .26f, .81f, 0);
		} else if(Singleton<GV>.Instance.badavaNum == GV.BadavaNumber.BadavaThree) {
			_thisTransform.position = new Vector3(Singleton<GV>.Instance.firstPossitionX + .52f, .81f, 0);
		}
		
		transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		// Named after the completed-platform count, as coins and the flag are, so objects made for
		// one platform share a name.
		gameObject.name = "" + Singleton<GV>.Instance.completedPlatforms;
		directionIsRight = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Movement stops on game over and once the sprite has been switched to "badavaPressed".
		// The step is .006 per frame, so speed follows frame rate.
		if(!Singleton<GV>.Instance.gameOverInProgress && GetComponent<UISprite>().spriteName  != "badavaPressed") {
			if(directionIsRight) {
				temp = _thisTransform.position;
				temp.x += .006f;
				_thisTransform.position = temp;
			} else {
				temp = _thisTransform.position;
				temp.x -= .006f;
				_thisTransform.position = temp;
			}
		}
	}

	void OnCollisionExit(Collision collision) {
		// directionEntertained latches after one reversal, so contact that lingers or touches
		// several colliders flips direction only once until the enemy leaves the hurdle or enemy.
		if(directionEntertained) {
			if(collision.gameObject.tag == "hurdle" || collision.gameObject.tag == "badava") {
				directionEntertained = false;
			}
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// The sponningInProgress check blocks repeat hits while a big player is shrinking.
		if (collision.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress && GetComponent<UISprite>().spriteName != "badavaPressed" && !Singleton<GV>.Instance.sponningInProgress) {
			if(!Singleton<GV>.Instance.marioIsBig) {
				Singleton<GV>.Instance.marioWasUp = true;
				// Turning off gravity and making the body kinematic freezes the player in place
				// until endingAnimation releases it.
				collision.gameObject.rigidbody.useGravity = false;
				collision.gameObject.rigidbody.isKinematic = true;
				Singleton<GV>.Instance.gameOverInProgress = true;
				Singleton<GV>.Instance.produceLavaSound = true;
				go = collision.gameObject;
				StartCoroutine(endingAnimation());
			} else {
				Singleton<GV>.Instance.marioIsBig = false;
				Singleton<GV>.Instance.sponningInProgress = true;
				stoppStarting();
				collision.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				Singleton<GV>.Instance.produceReducingSound = true;
				LeanTween.scale(collision.gameObject, new Vector3(1f, 1f, 1f), .4f);
				// The top collider is turned off so the shrunken player, still overlapping, does
				// not also land on it; hideTopColider turns it back on.
				_thisTransform.FindChild("top").GetComponent<BoxCollider>().enabled = false;
				StartCoroutine(hideTopColider());
			}
		}

		if(!directionEntertained) {
			if(collision.gameObject.tag == "hurdle" || collision.gameObject.tag == "badava") {
				directionEntertained = true;
				directionIsRight = !directionIsRight;
				if(directionIsRight) {
					// Facing right is a 180 degree y rotation; facing left is the unrotated pose.
					_thisTransform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
				} else {
					_thisTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
				}
			}
		}
	}

	void stoppStarting () {
		StartCoroutine(stopSponning());
	}

	/// <summary>
	/// After .4 s the enemy's animation freezes, and the player returns to physics with upward
	/// velocity 5 and its collider off, so it pops up and falls through everything.
	/// </summary>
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

	IEnumerator hideTopColider () {
		yield return new WaitForSeconds(2.2f);
		_thisTransform.FindChild("top").GetComponent<BoxCollider>().enabled = true;
	}

	
	IEnumerator stopSponning () {
		yield return new WaitForSeconds(2);
		Singleton<GV>.Instance.sponningInProgress = false;
	}
}
