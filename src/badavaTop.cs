/*
 * Trigger on the enemy's top. When the player lands on it outside game over, the parent enemy
 * stops animating, shows the pressed sprite and stretches to a y scale of 3. It is destroyed .6 s
 * later, which also clears sponningInProgress.
 */
using UnityEngine;
using System.Collections;

public class badavaTop : MonoBehaviour {
	Vector3 tempVec3;

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress) {
			transform.parent.GetComponent<UISpriteAnimation>().framesPerSecond = 0;
			Singleton<GV>.Instance.produceBadavaHittedSound = true;
			transform.parent.GetComponent<UISprite>().spriteName = "badavaPressed";
			tempVec3 = transform.parent.localScale;
			tempVec3.y = 3f;
			transform.parent.localScale = tempVec3;
			StartCoroutine(endingAnimation());
		}
	}

	IEnumerator endingAnimation () {
		yield return new WaitForSeconds(.6f);
		Singleton<GV>.Instance.sponningInProgress = false;
		Destroy(transform.parent.gameObject);
	}
}
