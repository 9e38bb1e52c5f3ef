/*
 * Tutorial pickup: only during step 2, a touch from the player advances tutStepCount to 3 and
 * removes the object.
 */
using UnityEngine;

public class icecream : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "Sprite_Mario" && Singleton<GV>.Instance.tutStepCount == 2) {
			Singleton<GV>.Instance.tutStepCount = 3;
			Destroy(gameObject);
		}
	}
}
