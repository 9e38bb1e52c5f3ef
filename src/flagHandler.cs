/*
 * Level-end flag. Start hides the flash child, moves the parent to x 3.32 ± .1 and caches the
 * player. Every frame it writes its position to flagPossition, which rocketHandler follows. A
 * touch from the player starts a scripted climb: the player is pushed right .02 per frame until it
 * passes the flag, then lifted .02 per frame until it is 1.2 above it. The popup sequence then
 * runs once, guarded by endingCalled, and ends by setting showFlash.
 */
using UnityEngine;

public class flagHandler : MonoBehaviour {
	public GameObject popUp;
	GameObject mar;
	Vector3 temp;
	GameObject go;

	public AudioSource flagPoleSound;

	public AudioClip stageClear;
	public AudioClip flagMove;

	Transform _thisTransform;
	
	// Use this for initialization
	void Start () {
		_thisTransform = transform;
		_thisTransform.GetChild(0).gameObject.SetActive(false);
		temp = _thisTransform.parent.gameObject.transform.position;
		temp.x = 3.32f + Random.Range(-.1f, .1f);
		_thisTransform.parent.gameObject.transform.position = temp;
		_thisTransform.parent.gameObject.name = "" + Singleton<GV>.Instance.completedPlatforms;
		GetComponent<UISprite>().depth = 11;
		mar = GameObject.Find("Sprite_Mario");
	}
	
	// Update is called once per frame
	void Update () {
		Singleton<GV>.Instance.flagPossition = _thisTransform.position;
		if(XTracking) {
			if(mar.transform.position.x < _thisTransform.position.x) {
				temp = mar.transform.position;
				temp.x += .02f;
				mar.transform.position = temp;
			} else if(mar.transform.position.x > _thisTransform.position.x) {
				// YTracking stays set once reached; from then on only the lift branch moves the
				// player.
				YTracking = true;
			}
		}
		if(XTracking && YTracking) {
			if(mar.transform.position.y < _thisTransform.position.y + 1.2f) {
				temp = mar.transform.position;
				temp.y += .02f;
				mar.transform.position = temp;
			} else if(!endingCalled){
				endingCalled = true;
				animateLevelUpPopup();
			}
		}
	}
	
	bool XTracking;
	bool YTracking;
	bool endingCalled;

	void OnTriggerEnter(Collider other) {
		// levelUpInProgress makes this fire once per level; rocketHandler also reads it to fly
		// away.
		if (other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.levelUpInProgress) {
			Singleton<GV>.Instance.levelUpInProgress = true;
			flagPoleSound.clip = flagMove;
			XTracking = true;
			mar.rigidbody.useGravity = false;
			Singleton<GV>.Instance.pauseBackgroundMusic = true;
			flagPoleSound.Play();
		}
	}

	void animateLevelUpPopup() {
		go = Instantiate(popUp, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		go.GetComponent<UISprite>().depth = 1020;
		go.name = "" + Singleton<GV>.Instance.completedPlatforms;
		flagPoleSound.clip = stageClear;
		// Near-instant .01 s tweens put the popup off screen at -760 and set its scale before it
		// bounces in.
		LeanTween.moveLocalY(go, -760, .01f).setOnComplete(animLevel2Pop);
		flagPoleSound.Play();
	}
	
	void animLevel2Pop () {
		LeanTween.scale(go, new Vector2(30f, 55f), .01f).setOnComplete(animLevel3Pop);
	}
	
	void animLevel3Pop () {
		LeanTween.moveLocalY(go, -60, 1.4f).setOnComplete(showFlash1).setEase(LeanTweenType.easeOutBounce);
	}

	void showFlash1 () {
		_thisTransform.GetChild(0).gameObject.SetActive(true);
		// Tweening to the y it already has for 2.8 s works as a hold timer before the slide out.
		LeanTween.moveLocalY(go, -60, 2.8f).setOnComplete(showFlash15);

	}
	void showFlash15() {
		LeanTween.moveLocalY(go, -760, 1.2f).setOnComplete(showFlash2);
	}


	void showFlash2() {
		Singleton<GV>.Instance.showFlash = true;
	}
}
