/*
 * Enemy whose vertical state lives in the shared roborockHeight: UpFlying, then GoingDown once a
 * flag exists, then DownFlying, GoingUp and back to UpFlying. While a flag exists it stays .3 left
 * of the flag's x. Below local y 260 on the way down it starts one fire run per descent, a
 * level-based number of shots chained through delayed calls. FlyUp ends the run and clears
 * flagHasCreated, so there is no new descent until another flag appears. Eye blinks reschedule
 * themselves at random intervals.
 */
using UnityEngine;
using System.Collections;

public class rocketHandler : MonoBehaviour {
	public GameObject fire;
	public GameObject fireAttached;

	float amplitudeY = 5.0f;
	float omegaY     = 50.0f;
	/// <summary>
	/// Seconds spent in DownFlying; drives the hover bob.
	/// </summary>
	float index;

	/// <summary>
	/// Allows one StartFireRun per descent and is reset when a descent begins.
	/// </summary>
	bool doneWithFire = false;
	float fireX;
	int numberOfFiresRequired;
	GameObject go;
	Vector3 temp3;

	int tillFireCount;
	/// <summary>
	/// Prevents two short gaps between shots in a row.
	/// </summary>
	bool prviousWasShort = false;
	Transform _thisTransform;
	
	// Use this for initialization
	void Start () {
		_thisTransform = transform;
		BlinkEye();
	}
	
	// Update is called once per frame
	void Update () {
		if(Singleton<GV>.Instance.flagHasCreated) {
			temp3 = _thisTransform.position;
			temp3.x = Singleton<GV>.Instance.flagPossition.x - .3f;
			_thisTransform.position = temp3;
		}

		
		// Only one branch of this chain runs per frame, so each state change acts on the next
		// frame.
		if(Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.UpFlying && Singleton<GV>.Instance.flagHasCreated) {
			Singleton<GV>.Instance.roborockHeight = GV.RoboRockHeight.GoingDown;
			doneWithFire = false;
		} else  if(Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.GoingDown) {
			// At 4 units per frame, going from 500 to -100 takes 150 frames.
			if(_thisTransform.localPosition.y > -100) {
				temp3 = _thisTransform.localPosition;
				temp3.y -= 4f;
				_thisTransform.localPosition = temp3;
			} else {
				Singleton<GV>.Instance.roborockHeight = GV.RoboRockHeight.DownFlying;
			}
		} else if((Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.DownFlying && (Singleton<GV>.Instance.levelUpInProgress || Singleton<GV>.Instance.gameOverInProgress))) {
			Singleton<GV>.Instance.roborockHeight = GV.RoboRockHeight.GoingUp;
			if(Singleton<GV>.Instance.gameOverInProgress) {
				Singleton<GV>.Instance.flagHasCreated = false;
			}
		} else if(Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.GoingUp) {
			if(_thisTransform.localPosition.y < 500) {
				temp3 = _thisTransform.localPosition;
				temp3.y += 4f;
				_thisTransform.localPosition = temp3;
			} else {
				Singleton<GV>.Instance.roborockHeight = GV.RoboRockHeight.UpFlying;
			}
		}
		if(Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.DownFlying || Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.GoingDown) {
			if(_thisTransform.localPosition.y < 260 && !doneWithFire) {
				doneWithFire = true;
				StartFireRun();
			}
		}
		if(Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.DownFlying) {
			index += Time.deltaTime;
			temp3 = _thisTransform.localPosition;
			// Adds 2·sin(8·index) to y every frame, so it bobs up and down with a period of about
			// .79 s.
			temp3.y += 2 * Mathf.Sin (8*index);
			_thisTransform.localPosition = temp3;
		}
	}

	void BlinkEye() {
		gameObject.GetComponent<UISpriteAnimation>().Reset();
		// Reschedules itself every .8 to 3 s with no stop condition.
		LeanTween.delayedCall(Random.Range(.8f, 3f), BlinkEye);
	}


	void OnTriggerEnter(Collider other)
	{
		// It can only hurt the player while hovering low.
		if (other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress && Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.DownFlying) {
			if(!Singleton<GV>.Instance.marioIsBig) {
				Singleton<GV>.Instance.marioWasUp = true;
				other.gameObject.rigidbody.useGravity = false;
				other.gameObject.rigidbody.isKinematic = true;
				Singleton<GV>.Instance.gameOverInProgress = true;
				Singleton<GV>.Instance.produceLavaSound = true;
				go = other.gameObject;
				StartCoroutine(endingAnimation());
			} else {
				Singleton<GV>.Instance.marioIsBig = false;
				other.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				Singleton<GV>.Instance.produceReducingSound = true;
				LeanTween.scale(other.gameObject, new Vector3(1f, 1f, 1f), .4f);
			}

		}
	}

	IEnumerator endingAnimation () {
		yield return new WaitForSeconds(.4f);
		temp3 = Vector3.zero;
		temp3.x = 0f;
		temp3.y = 5f;
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		go.rigidbody.velocity = temp3;
		go.GetComponent<BoxCollider>().enabled = false;
	}

	void StartFireRun() {
		// Example: level 3 gives 7 shots, level 12 gives 10, and any level above 25 gives 13. A
		// level of 0 or below matches no branch, so the previous count remains.
		if(Singleton<GV>.Instance.currentLevel == 1) {
			numberOfFiresRequired = 5;
		} else if(Singleton<GV>.Instance.currentLevel == 2) {
			numberOfFiresRequired = 6;
		} else if(Singleton<GV>.Instance.currentLevel == 3) {
			numberOfFiresRequired = 7;
		} else if(Singleton<GV>.Instance.currentLevel == 4) {
			numberOfFiresRequired = 8;
		} else if(Singleton<GV>.Instance.currentLevel > 4 && Singleton<GV>.Instance.currentLevel < 11) {
			numberOfFiresRequired = 9;
		} else if(Singleton<GV>.Instance.currentLevel > 10 && Singleton<GV>.Instance.currentLevel < 16) {
			numberOfFiresRequired = 10;
		} else if(Singleton<GV>.Instance.currentLevel > 15 && Singleton<GV>.Instance.currentLevel < 21) {
			numberOfFiresRequired = 11;
		} else if(Singleton<GV>.Instance.currentLevel > 20 && Singleton<GV>.Instance.currentLevel < 26) {
			numberOfFiresRequired = 12;
		} else if(Singleton<GV>.Instance.currentLevel > 25) {
			numberOfFiresRequired = 13;
		}
		// Gap history and shot count restart for each run.
		prviousWasShort = false;
		tillFireCount = 0;
		MakeFireIfRequired();

	}

	void MakeFireIfRequired() {
		print("1");
		if(numberOfFiresRequired > 0) {
			if(Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.DownFlying || Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.GoingDown) {
				print("2");
				// && binds tighter than ||, so a shot fires during the first 3 shots while
				// descending, during the first 4 while flag x is under 1.64, or at any count once
				// flag x is under 1.4. Otherwise it waits and checks again. Example: DownFlying,
				// flag x 1.5 and 4 shots fired: no clause holds, so it waits.
				if(Singleton<GV>.Instance.roborockHeight == GV.RoboRockHeight.GoingDown && tillFireCount < 3 || Singleton<GV>.Instance.flagPossition.x < 1.64f && tillFireCount < 4 || Singleton<GV>.Instance.flagPossition.x < 1.4f) {
					print("3");
					numberOfFiresRequired--;
					fireX = _thisTransform.localPosition.x;
					// Recoil: jolts 16 units left; MoveXBack returns it to fireX.
					LeanTween.moveLocalX(gameObject, fireX - 16, .1f).setEase(LeanTweenType.easeOutBounce).setOnComplete(MoveXBack);
					
					// The spawn point is also written to shared state as possitionToInstantiate2.
					Singleton<GV>.Instance.possitionToInstantiate2 = fireAttached.transform.position;
					Instantiate(fire, fireAttached.transform.position, Quaternion.identity);
					tillFireCount ++;
					// Gap choice: a 50% chance of .6 to .9 s unless the previous gap was short,
					// otherwise 1.4 to 1.8 s.
					if(Random.Range(0.0f, 1.0f) < .5   && !prviousWasShort){
						LeanTween.delayedCall(Random.Range(.6f, .9f), MakeFireIfRequired);
						prviousWasShort = true;
					} else {
						LeanTween.delayedCall(Random.Range(1.4f, 1.8f), MakeFireIfRequired);
						prviousWasShort = false;
					}
				} else {
					if(Random.Range(0.0f, 1.0f) < .5   && !prviousWasShort){
						LeanTween.delayedCall(Random.Range(.6f, .9f), MakeFireIfRequired);
						prviousWasShort = true;
					} else {
						LeanTween.delayedCall(Random.Range(1.4f, 1.8f), MakeFireIfRequired);
						prviousWasShort = false;
					}
				}
			} else {
				// Leaving the low states ends the run early.
				LeanTween.delayedCall(.8f, FlyUp);
			}
		} else {
			// Shots used up: fly away after .8 s.
			LeanTween.delayedCall(.8f, FlyUp);
		}
	}

	void MoveXBack() {
		LeanTween.moveLocalX(gameObject, fireX, .1f).setEase(LeanTweenType.easeOutBounce);
	}

	/// <summary>
	/// Clearing flagHasCreated keeps the UpFlying check from starting another descent at once.
	/// </summary>
	void FlyUp() {
		Singleton<GV>.Instance.roborockHeight = GV.RoboRockHeight.GoingUp;
		Singleton<GV>.Instance.flagHasCreated = false;
	}
}
