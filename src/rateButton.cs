/*
 * On click, sets the shared rate flag and plays its audio, unless the flag is already set.
 */
using UnityEngine;

public class rateButton : MonoBehaviour {
	
	void OnClick () {
		
		if (!GV.Instance.rateButtonPressed) {
			
			GV.Instance.rateButtonPressed = true;
			audio.Play ();
		}
	}
}
