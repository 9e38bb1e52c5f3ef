/*
 * Tutorial OK button. Each click plays its audio. At steps 1, 5 and 7 it advances to the next step
 * and hides itself. At step 9 it resets the step to 0 and destroys itself. At any other step it
 * only plays the sound.
 */
using UnityEngine;

public class tutLabelSpriteHandler : MonoBehaviour {

	void OnClick() {
		print("OK Pressed!!");
		audio.Play();
		if(Singleton<GV>.Instance.tutStepCount == 1) {
			Singleton<GV>.Instance.tutStepCount = 2;
			gameObject.SetActive(false);
		} else if(Singleton<GV>.Instance.tutStepCount == 5) {
			Singleton<GV>.Instance.tutStepCount = 6;
			gameObject.SetActive(false);
		} else if(Singleton<GV>.Instance.tutStepCount == 7) {
			Singleton<GV>.Instance.tutStepCount = 8;
			gameObject.SetActive(false);
		} else if(Singleton<GV>.Instance.tutStepCount == 9) {
			Singleton<GV>.Instance.tutStepCount = 0;
			gameObject.SetActive(false);
			Destroy(gameObject);
		}
	}
}
