/*
 * Reports this object's collider contact and its drop below y -0.8 through shared GV flags.
 */
using UnityEngine;

public class marioHandler : MonoBehaviour {

	void Update () {

		if (transform.position.y < -0.8f && GV.Instance.marioWasUp) {

			// Clearing the flag first makes the flash trigger only once for each time it was set.
			GV.Instance.marioWasUp = false;
			GV.Instance.showFlash = true;
		}
	}

	void OnCollisionEnter(Collision collision) {

		GV.Instance.MarioIsReadyForJump = true;
	}

	void OnCollisionExit(Collision collision) {

		GV.Instance.MarioIsReadyForJump = false;
	}
}
