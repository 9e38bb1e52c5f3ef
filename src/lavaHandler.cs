/*
 * Places a lava trigger by its spawn name and renames it with the completed platform count, then
 * ends the game when the object named "Sprite_Mario" enters it. On entry it freezes that body,
 * sets shared flags on the GV singleton, and 0.4 seconds later throws it upward without its box
 * collider.
 */
using UnityEngine;
using System.Collections;

public class lavaHandler : MonoBehaviour {
	private Vector3 temp;
	private GameObject go;
	private void Start() {
		if(name == "1"){
			transform.position = new Vector3(3.32f + Singleton<GV>.Instance.lavaX, -0.81f, 0);
			name = "" + Singleton<GV>.Instance.completedPlatforms;
		}
		else if(name == "2")
		{
			transform.position = new Vector3(3.32f + Singleton<GV>.Instance.lavaX, -0.81f, 0);
			name = "" + Singleton<GV>.Instance.completedPlatforms;
		}
		else if(name == "3"){
			// Name "3" offsets from secondLavaX rather than lavaX; names other than "1", "2" or "3"
			// keep their spawn position.
			transform.position = new Vector3(3.32f + Singleton<GV>.Instance.secondLavaX, -0.81f, 0);
			name = "" + Singleton<GV>.Instance.completedPlatforms;
		}
	}
	private void OnTriggerEnter(Collider other) {
		// The gameOverInProgress check lets only the first entry act; later entries into any lava
		// trigger are ignored while it stays set.
		if(other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress){
			Singleton<GV>.Instance.marioWasUp = true;
			// Kinematic with gravity off holds the body still through the 0.4-second pause.
			other.gameObject.rigidbody.useGravity = false;
			other.gameObject.rigidbody.isKinematic = true;
			Singleton<GV>.Instance.gameOverInProgress = true;
			Singleton<GV>.Instance.produceLavaSound = true;
			go = other.gameObject;
			StartCoroutine(endingAnimation());
		}
	}

	private IEnumerator endingAnimation() {
		yield return new WaitForSeconds(0.4f);
		temp = Vector3.zero;
		temp.x = 0;
		temp.y = 5;
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		// With its collider disabled next, the upward launch of 5 lets the body pass through
		// colliders as it falls.
		go.rigidbody.velocity = temp;
		go.GetComponent<BoxCollider>().enabled = false;
	}
}
