/*
 * Moves this object back and forth along local x between -540 and 540, and drops one fire instance
 * per pass when its attached fire lines up horizontally with Mar. The attached fire reappears at
 * each edge. It also advances the roboHeight state machine kept on Singleton<GV>.Instance, which
 * firemanHandler runs with the same code each frame. The cycle goes UpFlying, GoingDown,
 * DownFlying, GoingUp and back to UpFlying, moving y by 1 unit per frame between 270 and 500. On
 * reaching the top it puts itself and FiremanObj on opposite sides. Touching Sprite_Mario while
 * DownFlying shrinks it or starts the game-over fall.
 */
using UnityEngine;
using System.Collections;

public class dropperHandler : MonoBehaviour {
	
	public GameObject fire;
	public GameObject fireAttached;
	public GameObject Mar;
	public GameObject FiremanObj;

	/// <summary>
	/// Local y recorded at drop time; MoveYBack tweens back to it after the 10-unit bounce.
	/// </summary>
	float fireBottom;
	float fireTop;

	/// <summary>
	/// Local x units added on each Update, not scaled by Time.deltaTime.
	/// </summary>
	float horSpeed = 3;
	float amplitudeY = 5;
	float omegaY = 50;

	GameObject go;
	Vector3 temp3;
	/// <summary>
	/// Set after a drop so each pass drops at most once; cleared at either edge together with
	/// re-showing fireAttached.
	/// </summary>
	bool doneWithFire;
	/// <summary>
	/// Starts false, so the first movement is leftward; flipped at the edges and on touching
	/// Sprite_Fireman.
	/// </summary>
	bool directionIsRight;
	/// <summary>
	/// Seconds accumulated for the vertical bob; it only advances while DownFlying.
	/// </summary>
	float index;
	float absVal;

	Transform _thisTransform;
	Transform _firemanTrans;
	Transform _fireAttachTrans;

	void Start()
	{
		_thisTransform = transform;
		_firemanTrans = FiremanObj.transform;
		_fireAttachTrans = fireAttached.transform;
		
		// BlinkEye reschedules itself, so this one call starts a blink repeating every 1.2 to 4
		// seconds.
		BlinkEye();
	}
	
	void BlinkEye()
	{
		gameObject.GetComponent<UISpriteAnimation>().Reset();
		LeanTween.delayedCall(Random.Range(1.2f,4),BlinkEye);
	}
	
	void MoveYBack()
	{
		LeanTween.moveLocalY(gameObject,fireBottom,0.1f).setEase(LeanTweenType.easeOutBounce);
	}
	
	void Update () 
	{

		// Absolute horizontal world distance; for example fire at 1.30 and Mar at 1.34 gives
		// -0.04, flipped to 0.04.
		absVal = _fireAttachTrans.position.x - Mar.transform.position.x;
		if(absVal < 0)
		{
			absVal = absVal *-1;
		}
	
		// Drops only when aligned, not yet dropped on this pass, DownFlying, and with neither game
		// over nor level up in progress.
		if(absVal < 0.052083332f && !doneWithFire && Singleton<GV>.Instance.roboHeight == GV.RoboHeight.DownFlying && !Singleton<GV>.Instance.gameOverInProgress && !Singleton<GV>.Instance.levelUpInProgress)
		{
			fireBottom = _thisTransform.localPosition.y;

			// Bounces 10 units up over 0.1 s, then MoveYBack returns to fireBottom.
			LeanTween.moveLocalY(gameObject,fireBottom + 10,0.1f).setEase(LeanTweenType.easeOutBounce).setOnComplete(MoveYBack);
			fireAttached.SetActive(false);
			// The spawn position is stored in shared state before the Instantiate below.
			Singleton<GV>.Instance.possitionToInstantiate1 = _fireAttachTrans.position;


			Instantiate(fire, _fireAttachTrans.position, Quaternion.identity);

			doneWithFire = true;

		}


		// For example, x at 539 moving right becomes 542, is clamped to 540, and the direction
		// turns left with the drop re-armed.
		temp3 = _thisTransform.localPosition;
		
		if(directionIsRight)
		{
			temp3.x += horSpeed;
			
			if(temp3.x > 540)
			{
				temp3.x = 540;
				directionIsRight = false;
				fireAttached.SetActive(true);
				doneWithFire = false;
			}
		}
		else
		{
			temp3.x -= horSpeed;
			
			if(temp3.x < -540)
			{
				temp3.x = -540;
				directionIsRight = true;
				fireAttached.SetActive(true);
				doneWithFire = false;
			}
		}
		
		_thisTransform.localPosition = temp3;
		
		//heightState handling
		if(Singleton<GV>.Instance.firstHurdleHasCreated && Singleton<GV>.Instance.roboHeight == GV.RoboHeight.UpFlying && !Singleton<GV>.Instance.flagHasCreated)
		{
			// Only one branch of this chain runs per frame, so each frame makes at most one state
			// transition.
			Singleton<GV>.Instance.roboHeight = GV.RoboHeight.GoingDown;
		}
		else if(Singleton<GV>.Instance.roboHeight == GV.RoboHeight.GoingDown)
		{
			// Descends 1 unit per frame. At y 270 or below it settles into DownFlying and clears
			// firstHurdleHasCreated, so the first branch cannot fire again until that flag is set
			// anew.
			if(_thisTransform.localPosition.y > 270)
			{
				temp3 = _thisTransform.localPosition;
				temp3.y -= 1;
				_thisTransform.localPosition = temp3;
			}
			else
			{
				Singleton<GV>.Instance.firstHurdleHasCreated = false;
				Singleton<GV>.Instance.roboHeight = GV.RoboHeight.DownFlying;
			}
		}
		else if(Singleton<GV>.Instance.flagHasCreated && Singleton<GV>.Instance.roboHeight == GV.RoboHeight.DownFlying)
		{
			Singleton<GV>.Instance.roboHeight = GV.RoboHeight.GoingUp;	
		}
		else if((Singleton<GV>.Instance.levelUpInProgress || Singleton<GV>.Instance.gameOverInProgress) && Singleton<GV>.Instance.roboHeight == GV.RoboHeight.DownFlying)
		{
			// Level up or game over while low sends the robots back up.
			Singleton<GV>.Instance.roboHeight = GV.RoboHeight.GoingUp;
			
			//for preventing glitch 
			if(Singleton<GV>.Instance.gameOverInProgress)
			{
				Singleton<GV>.Instance.firstHurdleHasCreated = false;
				Singleton<GV>.Instance.flagHasCreated = false;
			}
		}
		else if(Singleton<GV>.Instance.roboHeight == GV.RoboHeight.GoingUp)
		{
			// Climbs 1 unit per frame; from 270 that takes 230 frames to reach 500.
			if(_thisTransform.localPosition.y < 500)
			{
				temp3 = _thisTransform.localPosition;
				temp3.y += 1;
				_thisTransform.localPosition = temp3;
			}
			else
			{
				// With swiping enabled and an even upRoboReplacementCount, this object goes to x
				// -688 and FiremanObj to 1000. Otherwise the sides swap. firemanHandler places the
				// two the same way, so they end up on opposite sides.
				Singleton<GV>.Instance.roboHeight = GV.RoboHeight.UpFlying;
				temp3 = _firemanTrans.localPosition;
				temp3.y = 500;
				_firemanTrans.localPosition = temp3;
				
				
				if(Singleton<GV>.Instance.robotSwipingIsEnabled)
				{
					if(Singleton<GV>.Instance.upRoboReplacementCount % 2 == 0)
					{
						temp3 = _firemanTrans.localPosition;
						temp3.x = 1000;
						_firemanTrans.localPosition = temp3;
						
						temp3 = _thisTransform.localPosition;
						temp3.x = -688;
						_thisTransform.localPosition = temp3;
					}
					else
					{
						temp3 = _firemanTrans.localPosition;
						temp3.x = -688;
						_firemanTrans.localPosition = temp3;
						
						temp3 = _thisTransform.localPosition;
						temp3.x = 1000;
						_thisTransform.localPosition = temp3;
					}
				}
				else
				{
					temp3 = _firemanTrans.localPosition;
					temp3.x = -688;
					_firemanTrans.localPosition = temp3;
					
					temp3 = _thisTransform.localPosition;
					temp3.x = 1000;
					_thisTransform.localPosition = temp3;
				}
			}
		}
		
		
		if(Singleton<GV>.Instance.roboHeight == GV.RoboHeight.DownFlying)
		{
			// Adds 2·sin(8·index) to y each frame, a bob with a period of about 0.785 s.
			index += Time.deltaTime;
			temp3 = _thisTransform.localPosition;
			temp3.y += 2 * Mathf.Sin(8 * index);
			_thisTransform.localPosition = temp3;
		}
		
		
	}

	void OnTriggerEnter(Collider other)
	{
		// Only hurts while low and before game over.
		if(other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress && Singleton<GV>.Instance.roboHeight == GV.RoboHeight.DownFlying)
		{
			if(!Singleton<GV>.Instance.marioIsBig)
			{
				// Freezes the body, flags game over and the lava sound, then lets endingAnimation
				// drop it.
				Singleton<GV>.Instance.marioWasUp = true;
				other.gameObject.rigidbody.useGravity = false;
				other.gameObject.rigidbody.isKinematic = true;
				Singleton<GV>.Instance.gameOverInProgress = true;
				Singleton<GV>.Instance.produceLavaSound = true;
				go = other.gameObject;
				StartCoroutine(endingAnimation());
			}
			else
			{
				// A big Sprite_Mario only shrinks back to scale 1 over 0.4 s and keeps playing.
				Singleton<GV>.Instance.marioIsBig = false;
				other.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				Singleton<GV>.Instance.produceReducingSound = true;
				LeanTween.scale(other.gameObject,new Vector3(1,1,1),0.4f);
			}
		}
		
		if(other.gameObject.name == "Sprite_Fireman")
		{
			// firemanHandler flips on Sprite_Dropper, so the two turn away from each other on
			// contact.
			directionIsRight = !directionIsRight;
		}
	}

	IEnumerator endingAnimation()
	{
		// After a 0.4 s hold, restores physics with an upward velocity of 5 and disables the
		// BoxCollider, so the body falls through.
		yield return new WaitForSeconds(0.4f);

		temp3 = Vector3.zero;
		temp3.x = 0;
		temp3.y = 5;
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		go.rigidbody.velocity = temp3;
		go.GetComponent<BoxCollider>().enabled = false;
	}

	void OneMoreFire()
	{
		
	}
}
