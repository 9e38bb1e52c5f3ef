/*
 * Spinning coin for the player to collect. It turns 3.6 degrees per frame, one full turn per 100
 * frames. On touch it requests a sound, adds currentLevel to the score and asks for a label
 * refresh, then destroys itself. Its name is the platform count, like other per-platform objects.
 */
using UnityEngine;

public class coinHandler : MonoBehaviour {
	Vector3 temp;
	Transform _thisTransform;
	
	// Use this for initialization
	void Start () {
		_thisTransform = transform;
		gameObject.name = "" + Singleton<GV>.Instance.completedPlatforms;
	}
	
	// Update is called once per frame
	void Update () {
		temp = _thisTransform.rotation.eulerAngles;
		temp.y += 3.6f;
		_thisTransform.rotation = Quaternion.Euler(temp);
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress) {
			Singleton<GV>.Instance.produceCoinSound = true;
			Singleton<GV>.Instance.currentScore += Singleton<GV>.Instance.currentLevel;
			Singleton<GV>.Instance.updateLabelRequired = true;
			Destroy(gameObject);
		}
	}
}
