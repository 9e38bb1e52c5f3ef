/*
 * On click, sets the shared restart flag and plays its audio, unless the flag is already set.
 */
using UnityEngine;

public class playButton : MonoBehaviour {

	void OnClick () {

		if (!GV.Instance.restartButtonPressed) {

			GV.Instance.restartButtonPressed = true;
			audio.Play ();
		}
	}
}
