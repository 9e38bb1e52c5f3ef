/*
 * Patrols the same ±540 local x range, starting rightward. It spins its two arms at a speed that
 * jumps on each shot and decays back to a minimum. A self-rescheduling timer fires two projectiles
 * from the arm positions, with a gap that depends on currentLevel. It runs the same roboHeight
 * state machine as dropperHandler, but repositions DropperObj instead, so the two sides stay
 * consistent whichever script moves first. Contact with Sprite_Mario follows the same
 * shrink-or-game-over rule.
 */
using UnityEngine;
using System.Collections;

public class firemanHandler : MonoBehaviour {
	
	public GameObject rightArm;
	public GameObject leftArm;
	public GameObject fire;
	public GameObject DropperObj;
	
	/// <summary>
	/// Arm spin in degrees per frame. A shot sets it to max and it decays by deceleration per
	/// second down to min; from 40, reaching 6 takes (40−6)/16 ≈ 2.1 s.
	/// </summary>
	float minRotationSpeed = 6;
	float maxRotationSpeed = 40;
	float currentRotationSpeed = 6;
	float deaccelerationFactor = 16;

	float horSpeed = 3;
	float amplitudeY = 5;
	float omegaY = 50;
	
	GameObject go;
	Vector3 temp3;
	float index;
	/// <summary>
	/// Starts true, the opposite of dropperHandler's default, so the two first move apart.
	/// </summary>
	bool directionIsRight = true;

	
	Transform _thisTransform;
	Transform _rightTrans;
	Transform _leftTrans;
	Transform _dropTrans;
	
	
	void  Start(){
		_thisTransform = transform;
		_rightTrans = rightArm.transform;
		_leftTrans = leftArm.transform;
		_dropTrans = DropperObj.transform;

		// First volley after 4 s; OneMoreFire then schedules each later one.
		LeanTween.delayedCall(4,OneMoreFire);
		
		BlinkEye();
	}
	
	void Update () 
	{

		// Once it drops below the minimum in a frame, it is snapped back to exactly 6.
		if(currentRotationSpeed > minRotationSpeed)
		{
			currentRotationSpeed -= deaccelerationFactor * Time.deltaTime;
		}
		else
		{
			currentRotationSpeed = minRotationSpeed;
		}

		// The arms turn in opposite z directions at the same speed.
		temp3 = _rightTrans.localRotation.eulerAngles;
		temp3.z -= currentRotationSpeed;
		_rightTrans.localRotation = Quaternion.Euler(temp3);


		temp3 = _leftTrans.localRotation.eulerAngles;
		temp3.z += currentRotationSpeed;
		_leftTrans.localRotation = Quaternion.Euler(temp3);

		// Same clamp-and-reverse patrol as dropperHandler, without the fire re-arm.
		temp3 = _thisTransform.localPosition;
		
		if(directionIsRight)
		{
			temp3.x += horSpeed;
			
			if(temp3.x > 540)
			{
				temp3.x = 540;
				directionIsRight = false;
			}
		}
		else
		{
			temp3.x -= horSpeed;
			
			if(temp3.x < -540)
			{
				temp3.x = -540;
				directionIsRight = true;
			}
		}

		_thisTransform.localPosition = temp3;
		
		//heightState handling

			if(Singleton<GV>.Instance.firstHurdleHasCreated && Singleton<GV>.Instance.roboHeight == GV.RoboHeight.UpFlying && !Singleton<GV>.Instance.flagHasCreated)
			{
				Singleton<GV>.Instance.roboHeight = GV.RoboHeight.GoingDown;
			}
			else if(Singleton<GV>.Instance.roboHeight == GV.RoboHeight.GoingDown)
			{
				// Descends 1 unit per frame; at 270 or below it becomes DownFlying and clears
				// firstHurdleHasCreated.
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
				// At 500 it switches to UpFlying, aligns DropperObj to y 500 and swaps sides.
				if(_thisTransform.localPosition.y < 500)
				{
					temp3 = _thisTransform.localPosition;
					temp3.y += 1;
					_thisTransform.localPosition = temp3;
				}
				else
				{
					Singleton<GV>.Instance.roboHeight = GV.RoboHeight.UpFlying;
					
					temp3 = _dropTrans.localPosition;
					temp3.y = 500;
					_dropTrans.localPosition = temp3;

					if(Singleton<GV>.Instance.robotSwipingIsEnabled)
					{
						// Mirrors dropperHandler: an even count puts DropperObj at -688 and this
						// object at 1000; an odd count or disabled swiping gives the reverse.
						if(Singleton<GV>.Instance.upRoboReplacementCount % 2 == 0)
						{
							temp3 = _dropTrans.localPosition;
							temp3.x = -688;
							_dropTrans.localPosition = temp3;
							
							temp3 = _thisTransform.localPosition;
							temp3.x = 1000;
							_thisTransform.localPosition = temp3;
						}
						else
						{

							temp3 = _dropTrans.localPosition;
							temp3.x = 1000;
							_dropTrans.localPosition = temp3;
							
							temp3 = _thisTransform.localPosition;
							temp3.x = -688;
							_thisTransform.localPosition = temp3;
						}
					}
					else
					{

						temp3 = _dropTrans.localPosition;
						temp3.x = 1000;
						_dropTrans.localPosition = temp3;
						
						temp3 = _thisTransform.localPosition;
						temp3.x = -688;
						_thisTransform.localPosition = temp3;
					}
				}
			}

		
		if(Singleton<GV>.Instance.roboHeight == GV.RoboHeight.DownFlying)
		{
			// Bob of 2·sin(8·index) per frame while low.
			index += Time.deltaTime;
			temp3 = _thisTransform.localPosition;
			temp3.y += 2 * Mathf.Sin(8 * index);
			_thisTransform.localPosition = temp3;
		}
		
		
	}
	
	
	void OneMoreFire()
	{
		//only fire if both rorbot is in Downflying State and when not in levelUp Process(So that when level up process occurs it will not fire again)
		if(Singleton<GV>.Instance.roboHeight == GV.RoboHeight.DownFlying && !Singleton<GV>.Instance.gameOverInProgress && !Singleton<GV>.Instance.levelUpInProgress)
		{
			// Each volley jumps the arm spin to max, which then decays in Update.
			currentRotationSpeed = maxRotationSpeed;

			// Squashes to 0.94 over 0.1 s, then ScaleBack returns it to 1.
			LeanTween.scale(gameObject,new Vector3(0.94f,0.94f,0.94f),0.1f).setEase(LeanTweenType.easeOutBounce).setOnComplete(ScaleBack);

			// rocketFireHandler.Start reads possitionToInstantiate2, so FireOne and FireTwo each
			// write it just before their Instantiate.
			FireOne();
			LeanTween.delayedCall(0.01f,FireTwo);
		}
		
		// Reschedules whether or not it fired, so the timer keeps running through the other height
		// states and game over.
		LeanTween.delayedCall(calculateTimeForNextFire(),OneMoreFire);
	}
	
	float calculateTimeForNextFire()
	{
		// Gap in seconds per level: 1 gives 6, 2 gives 5–6, 3–5 gives 4–6, 6–11 gives 4–5, and 12
		// or higher gives 3–5. A level of 0 or below keeps the default of 6.
		float timeCalulated = 6;
		
		if(Singleton<GV>.Instance.currentLevel == 1)
		{
			timeCalulated = 6;
		}
		else if(Singleton<GV>.Instance.currentLevel == 2)
		{
			timeCalulated = Random.Range(5f,6f);
		}
		else if(Singleton<GV>.Instance.currentLevel > 2 && Singleton<GV>.Instance.currentLevel < 6)
		{
			timeCalulated = Random.Range(4f,6f);
		}
		else if(Singleton<GV>.Instance.currentLevel > 5 && Singleton<GV>.Instance.currentLevel < 12)
		{
			timeCalulated = Random.Range(4f,5f);
		}
		else if(Singleton<GV>.Instance.currentLevel > 11)
		{
			timeCalulated = Random.Range(3f,5f);
		}
		
		return timeCalulated;
	}
	

	void FireOne()
	{
		Singleton<GV>.Instance.possitionToInstantiate2 = _leftTrans.position;
		
		Instantiate (fire, _leftTrans.position, Quaternion.identity);
	}
	
	void FireTwo()
	{
		Singleton<GV>.Instance.possitionToInstantiate2 = _rightTrans.position;

		Instantiate (fire, _rightTrans.position, Quaternion.identity);
	}
	
	void ScaleBack()
	{
		LeanTween.scale(gameObject,new Vector3(1,1,1),0.1f).setEase(LeanTweenType.easeOutBounce);
	}
	
	void BlinkEye()
	{
		// Restarts the sprite animation and reschedules itself after 1.2 to 4 s.
		gameObject.GetComponent<UISpriteAnimation>().Reset();
		LeanTween.delayedCall(Random.Range(1.2f,4),BlinkEye);
	}


	void OnTriggerEnter(Collider other)
	{
		// Same rule as dropperHandler: harmful only while low and before game over.
		if(other.gameObject.name == "Sprite_Mario" && !Singleton<GV>.Instance.gameOverInProgress && Singleton<GV>.Instance.roboHeight == GV.RoboHeight.DownFlying)
		{
			if(!Singleton<GV>.Instance.marioIsBig)
			{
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
				Singleton<GV>.Instance.marioIsBig = false;
				other.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				Singleton<GV>.Instance.produceReducingSound = true;
				LeanTween.scale(other.gameObject,new Vector3(1,1,1),0.4f);
			}
		}
		
		if(other.gameObject.name == "Sprite_Dropper")
		{
			// Reverses on touching Sprite_Dropper, matching dropperHandler's flip on
			// Sprite_Fireman.
			directionIsRight = !directionIsRight;
		}
		
	}
	
	IEnumerator endingAnimation()
	{
		// After 0.4 s, physics comes back with an upward velocity of 5 and the collider is turned
		// off, so the body falls.
		yield return new WaitForSeconds(0.4f);
		
		temp3 = Vector3.zero;
		temp3.x = 0;
		temp3.y = 5;
		go.rigidbody.isKinematic = false;
		go.rigidbody.useGravity = true;
		go.rigidbody.velocity = temp3;
		go.GetComponent<BoxCollider>().enabled = false;
	}
	
}
