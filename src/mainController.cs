/*
 * Runs the main play loop of a side-scrolling jump game from one MonoBehaviour. Each frame, Update
 * reads tilt or the horizontal axis. It then moves the player sprite or scrolls two alternating
 * background platforms, and hands whichever platform leaves the left edge to prepareNextPlatform.
 * That method stocks the platform with hurdles, enemies, coins or the level flag, and SetCollider
 * reshapes the platform's three floor colliders around any lava gaps. Most shared state lives in
 * the Singleton<GV> instance: other components raise flags there (level up, game over, restart,
 * rate, sound requests), and Update consumes and clears them. Game over and menu transitions run
 * as chains of LeanTween completion callbacks that animate whatever the shared go field holds.
 */
using UnityEngine;
using System.Collections;

using UnionAssets.FLE;

/// <summary>
/// NGUI calls OnPress on this object when its collider is pressed. That makes the whole screen a
/// jump input while Update handles steering and scrolling.
/// </summary>
public class mainController : MonoBehaviour
{

	/// <summary>
	/// Start sets this camera's aspect to 5:3, so the play area keeps the same width on any screen.
	/// </summary>
	public Camera cam;
	
	/// <summary>
	/// Each of the three effect sources plays one clip at a time. Assigning a clip and calling Play
	/// restarts that source, so sounds on different sources overlap, while two requests on one
	/// source cut each other off. This source carries the jump clips and the game-over clip.
	/// </summary>
	public AudioSource soundsEffectPlayer;
	public AudioClip gameOverSound;
	public AudioClip smallJump;
	public AudioClip longJump;

	/// <summary>
	/// Update feeds this source one clip per frame from a priority chain: power-up, then life lost,
	/// then size reduce, then coin.
	/// </summary>
	public AudioSource soundsEffectPlayer2;
	public AudioClip powerUpSound;
	public AudioClip lifeLost;
	public AudioClip sizeReduce;
	public AudioClip coinPick;

	/// <summary>
	/// This source plays the enemy-hit clip or the bump clip, with the hit taking priority in the
	/// same frame.
	/// </summary>
	public AudioSource soundsEffectPlayer3;
	public AudioClip hitBadava;
	public AudioClip bumpedSound;
	

	public AudioSource backgroundMusicPlayer;

	/// <summary>
	/// BG1 and BGNext are the two platforms that leapfrog each other. Whichever drifts past x
	/// -3.33333 is moved to 3.3 to the right of the other and restocked.
	/// </summary>
	public GameObject BG1;
	public GameObject BGNext;
	public GameObject Cloud1;
	public GameObject Cloud2;
	/// <summary>
	/// A copy of this prefab is placed under BGNext and named "2" at Start and on restart. The name
	/// lets RemoveHurdles destroy it later like any other platform content.
	/// </summary>
	public GameObject FirstScene;
	public GameObject badava;
	public GameObject pipe;
	public GameObject stairs;
	public GameObject lava;
	public GameObject flag;
	public GameObject popUp;
	/// <summary>
	/// insertCoinsOnPlatform picks one of these three coin prefabs with equal chance.
	/// </summary>
	public GameObject coins5;
	public GameObject coins7;
	public GameObject coins9;
	/// <summary>
	/// Shared scratch reference to the last instantiated object. The game-over chain move1–move4
	/// animates whatever go holds at the moment each step runs.
	/// </summary>
	GameObject go;
	public GameObject mario;
	public GameObject HeavyStick;
	/// <summary>
	/// BrickStuff is destroyed the first time BG1 wraps around and is then set to null, so the
	/// destroy happens only once.
	/// </summary>
	public GameObject BrickStuff;
	public GameObject deathScreen;

	public GameObject rightDirectionButton;
	public GameObject leftDirectionButton;

	public GameObject socialPanel;

	public GameObject playButton;
	public GameObject rateButton;

	public GameObject bestScore;
	public UILabel bestScoreLable;

	public GameObject scoreHeader;
	public GameObject distanceHeader;
	public GameObject levelHeader;

	public GameObject firemanRobo;
	public GameObject dropperRobo;

	/// <summary>
	/// Scratch vector reused for every position, scale and rotation edit in this class.
	/// </summary>
	Vector3 temp;
	/// <summary>
	/// Both flags are set by a jump and cleared in Update only while GV reports the player ready to
	/// jump. So each airborne stretch allows at most one small jump and one long jump.
	/// </summary>
	bool doneWithTap;
	bool doneWithDoubleTap;

	/// <summary>
	/// Horizontal input for this frame, after damping, direction forcing and intro override.
	/// Positive values scroll right and negative values walk left. Values within ±0.06 count as
	/// standing still.
	/// </summary>
	float deviceXAcc;

	/// <summary>
	/// Platform x positions captured at the end of Start's setup; restartGame puts both platforms
	/// back there.
	/// </summary>
	float BG1_OriginalPossition;
	float BGNext_OriginalPossition;

	/// <summary>
	/// lastTouchTime holds the time of the previous press, so two presses less than 0.5 s apart
	/// become a long jump.
	/// </summary>
	float lastTouchTime;
	float currentTime;

	/// <summary>
	/// The p1 colliders are the Centre, Right and Left children of BG1, and the p2 colliders are
	/// the same children of BGNext. SetCollider sizes and toggles them to leave holes where lava
	/// sits.
	/// </summary>
	BoxCollider p1Big;
	BoxCollider p1Right;
	BoxCollider p1Left;
	BoxCollider p2Big;
	BoxCollider p2Right;
	BoxCollider p2Left;

	bool canCloudMove = true;
	/// <summary>
	/// Becomes true once the intro fall takes the player below y -0.43. The menu buttons then
	/// animate in once.
	/// </summary>
	bool startMenuDone = false;

	/// <summary>
	/// Each flag marks that its single hurdle type has been handed out this level.
	/// getPipeStairOrLava allows paired hurdles only when all three are true.
	/// </summary>
	bool doneWithStair = false;
	bool doneWithLava = false;
	bool doneWithPipe = false;

	/// <summary>
	/// Counters that space out interstitial ads: every second level up, and every sixth game over.
	/// </summary>
	int levelupAdsCount = 0;
	int gameOverAdsCount = 0;

	/// <summary>
	/// Cached transforms and components from Start, so Update does not look them up every frame.
	/// </summary>
	Transform _marioTrans;
	Transform _bgTransform;
	Transform _bgNextTran;
	Transform _cloud1Tran;
	Transform _cloud2Tran;
	Transform _fireRoboTran;
	Transform _dropRoboTrans;
	UISpriteAnimation _mrioSpriteAnim;
	BoxCollider _bg1boxColider;
	BoxCollider _bgNextboxColider;

	private string rateText = "If you enjoy playing \"I Can Win\", please take a moment to rate it. Thank you for your support!";
	
	/// <summary>
	/// Passed to AN_PoupsProxy.OpenAppRatePage when GV reports the rate button pressed.
	/// </summary>
	string rateUrl = "market://details?id=com.weldavex.icanwin";

	/// <summary>
	/// tutLabel is the tutorial panel that gets shown and hidden; realLabel is the label inside it
	/// whose text changes per tutorial step.
	/// </summary>
	public GameObject tutLabel;
	public GameObject realLabel;

	public GameObject tutParticle;
	
	public GameObject icecream;

	/// <summary>
	/// True during the intro fall before the first play press. It blocks jumps and makes Update
	/// drive the player's x itself.
	/// </summary>
	bool firstAnimationInProgress = true;
	/// <summary>
	/// Makes the first AnimateButtons call (the intro) skip the best-score display and the social
	/// panel.
	/// </summary>
	bool firstTimee = true;

	
	/// <summary>
	/// Tutorial step 0 means no tutorial, and any press can jump. During a tutorial, presses do
	/// nothing at steps 1, 5, 7 and 9, which wait on the tutorial panel instead. Both branches then
	/// run the same timing test.
	/// </summary>
	void OnPress (bool isDown)
	{
		if (isDown && Singleton<GV>.Instance.tutStepCount == 0)
		{
			currentTime = Time.timeSinceLevelLoad;
			// Example: a press at 3.2 s after one at 2.9 s gives a gap of 0.3 < 0.5, so it is a
			// long jump. A press at 3.6 s gives 0.7, a small jump.
			if (currentTime - lastTouchTime < 0.5f)
			{
				MakeLongJump();
			}else{
				MakeSimplejump();
			}
			
			// The time is recorded even when the jump methods refuse to jump, so a press during a
			// blocked state still counts as the first of a double tap.
			lastTouchTime = currentTime;
		}
		else if(isDown && Singleton<GV>.Instance.tutStepCount != 1 && Singleton<GV>.Instance.tutStepCount != 5 && Singleton<GV>.Instance.tutStepCount != 7 && Singleton<GV>.Instance.tutStepCount != 9)
		{
			// Same timing test as above, reached only at tutorial steps other than 0, 1, 5, 7 and
			// 9.
			currentTime = Time.timeSinceLevelLoad;
			if (currentTime - lastTouchTime < 0.5f)
			{
				MakeLongJump();
			}else{
				MakeSimplejump();
			}
			
			lastTouchTime = currentTime;
		}

	}

	void Awake(){
		
	}
	
	/// <summary>
	/// The field caches below are filled on every Start. The scene setup runs only while
	/// GV.startingCodeExecuted is false; AnimateButtons clears that flag, which in turn lets
	/// restartGame run once.
	/// </summary>
	void Start ()
	{
		_marioTrans = mario.transform;
		_bgTransform = BG1.transform;
		_bgNextTran = BGNext.transform;
		_cloud1Tran = Cloud1.transform;
		_cloud2Tran = Cloud2.transform;
		_fireRoboTran = firemanRobo.transform;
		_dropRoboTrans = dropperRobo.transform;
		_mrioSpriteAnim = mario.GetComponent<UISpriteAnimation>();
		_bg1boxColider = BG1.GetComponent<BoxCollider>();
		_bgNextboxColider = BGNext.GetComponent<BoxCollider>();

		

		if (!Singleton<GV>.Instance.startingCodeExecuted)
		{
			Singleton<GV>.Instance.startingCodeExecuted = true;

			// 5/3 ≈ 1.667 forces a fixed width-to-height ratio on the camera.
			cam.aspect = (5f / 3f);

			Singleton<GV>.Instance.currentLevel = 1;
			updateLevelLabel();
			Singleton<GV>.Instance.currentScore = 0;
			updateScoreLabel();
			Singleton<GV>.Instance.currentDistance = 8;
			updateDistanceLabel();

			// BGNext starts 3.3 units right of BG1, the same spacing the wrap logic in Update
			// keeps.
			temp = _bgTransform.position;
			temp.x = _bgTransform.position.x + 3.3f;
			_bgNextTran.position = temp;

			// Cloud2 is placed 3.3 right of Cloud1, matching the cloud wrap spacing in Update.
			temp = _cloud1Tran.position;
			temp.x = _cloud1Tran.position.x + 3.3f;
			_cloud2Tran.position = temp;

			// The colliders are found by child name, so each platform must have children named
			// Centre, Right and Left with BoxColliders.
			p1Big = _bgTransform.FindChild("Centre").GetComponent<BoxCollider>();
			p1Right = _bgTransform.FindChild("Right").GetComponent<BoxCollider>();
			p1Left = _bgTransform.FindChild("Left").GetComponent<BoxCollider>();

			p2Big = _bgNextTran.FindChild("Centre").GetComponent<BoxCollider>();
			p1Right = _bgTransform.FindChild("Right").GetComponent<BoxCollider>();
			p2Right = _bgNextTran.FindChild("Right").GetComponent<BoxCollider>();
			p2Left = _bgNextTran.FindChild("Left").GetComponent<BoxCollider>();

			canCloudMove = true;

			temp = Vector3.zero;
			temp.x = 300.6f;
			temp.y = 100f;
			HeavyStick.rigidbody.velocity = temp;

			temp = Vector3.zero;
			temp.x = 2.2f;
			temp.y = 2.2f;
			// Starts the intro arc. Update then pushes the player right with a fixed input of 0.2
			// until the fall passes y -0.43.
			mario.rigidbody.velocity = temp;
			
			// The opening content goes under BGNext, and its name "2" makes it removable by
			// RemoveHurdles(3).
			go = Instantiate(FirstScene, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
			go.name = "2";
			go.transform.parent = _bgNextTran;
			go.transform.localScale = new Vector3(1f, 1f, 1f);

			// Recorded after BGNext has been offset, so restartGame restores the 3.3 spacing.
			BG1_OriginalPossition = _bgTransform.position.x;
			BGNext_OriginalPossition = _bgNextTran.position.x;

			// If the ad controller is already initialised, it is set up again only when its
			// interstitial unit differs from the one passed to Init here. Otherwise Init runs with
			// the same tagging and keywords.
			if (SA_Singleton<AndroidAdMobController>.instance.IsInited)
			{
				if (!SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId.Equals("ca-app-pub-0000000000000000/0000000000"))
				{
					SA_Singleton<AndroidAdMobController>.instance.Init("ca-app-pub-0000000000000000/0000000000");
					SA_Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment (true);
					SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("world");
					SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("strategy");
					SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("King");
					SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("Castle");
				}
			}else{
				SA_Singleton<AndroidAdMobController>.instance.Init("ca-app-pub-0000000000000000/0000000000");
				SA_Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment (true);
				SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("world");
				SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("strategy");
				SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("King");
				SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("Castle");
			}

			// Starts two endless pulse loops. Each half takes 0.5 s and its completion callback
			// starts the other half.
			ScaleUpBestScore();
			ScaleUpTutlabel();
		}

	}

	void ScaleUpBestScore()
	{
		// Grows to 1.02 and then hands off to ScaleDownBestScore, which shrinks to 0.98 and hands
		// back. The pulse only stops if the tween on bestScore is cancelled.
		LeanTween.scale(bestScore, new Vector3(1.02f, 1.02f, 1.02f), 0.5f).setOnComplete(ScaleDownBestScore);
	}
	
	void ScaleDownBestScore()
	{
		LeanTween.scale(bestScore, new Vector3(0.98f, 0.98f, 0.98f), 0.5f).setOnComplete(ScaleUpBestScore);
	}

	void ScaleUpTutlabel()
	{
		// Same ping-pong as the best-score pulse, with a smaller swing of ±0.005 on the tutorial
		// panel.
		LeanTween.scale(tutLabel, new Vector3(1.005f, 1.005f, 1.005f), 0.5f).setOnComplete(ScaleDownTutlabel);
	}
	
	void ScaleDownTutlabel()
	{
		LeanTween.scale(tutLabel, new Vector3(0.995f, 0.995f, 0.995f), 0.5f).setOnComplete(ScaleUpTutlabel);
	}

	/// <summary>
	/// Each frame this reads input, moves the player or scrolls the world, drifts clouds, and
	/// resets jump flags. It then handles at most one of the level-up, game-over, restart or rate
	/// requests, and plays queued sounds. The order matters: movement runs before the level-up
	/// block resets positions in the same frame.
	/// </summary>
	void Update ()
	{
		// A keyboard or editor horizontal axis overrides the accelerometer; device tilt is used
		// only when the axis reads exactly zero.
		if (Input.GetAxis("Horizontal")!=0f)
		{
			if (Singleton<GV>.Instance.MarioIsReadyForJump)
			{
				deviceXAcc = Input.GetAxis("Horizontal");
			}else{
				deviceXAcc = Input.GetAxis("Horizontal");
				// Steering is damped to 70% while GV reports the player not ready to jump (in the
				// air). Example: axis 0.5 gives 0.35.
				deviceXAcc *= 0.7f;
			}
		}else
		{
			if (Singleton<GV>.Instance.MarioIsReadyForJump)
			{
				deviceXAcc = Input.acceleration.x;
			}else{
				deviceXAcc = Input.acceleration.x;
				deviceXAcc *= 0.7f;
			}
		}
		
		// Direction 1 forces the input positive and direction 2 forces it negative, so the
		// on-screen direction buttons override the tilt sign.
		if (Singleton<GV>.Instance.movingDirection == 1)
		{
			if (deviceXAcc<0f)
			{
				deviceXAcc = deviceXAcc * -1;
			}
		}else if(Singleton<GV>.Instance.movingDirection == 2)
		{
			if (deviceXAcc>0f)
			{
				deviceXAcc = deviceXAcc * -1;
			}
		}
		
		if (Singleton<GV>.Instance.movingDirection != 0)
		{
			// Any nonzero input multiplied by 10000 clears the 0.06 dead zone. While a direction
			// is held, even a tiny tilt moves at full speed, and only an exact zero stands still.
			deviceXAcc = deviceXAcc * 10000f;
		}

		// During the intro the input is fixed at 0.2 (move right) until the fall passes y -0.43,
		// then at 0 so the player stands while the menu is up.
		if (firstAnimationInProgress)
		{
			if(_marioTrans.position.y < -0.43 && !startMenuDone){
				startMenuDone = true;
				AnimateButtons();
			}

			if (!startMenuDone)
			{
				deviceXAcc = 0.2f;
			}else{
				deviceXAcc = 0f;
			}
		}

		// Moving right first walks the player until x reaches -0.26. From then on the player stays
		// put and the world scrolls left at 0.8 units per second.
		if (deviceXAcc > 0.06f && !Singleton<GV>.Instance.levelUpInProgress && !Singleton<GV>.Instance.gameOverInProgress) {
			temp = _marioTrans.position;
			temp.x += 1f * Time.deltaTime;
			// Example: at x -0.30 with deltaTime 0.02, temp.x becomes -0.28 < -0.26, so the player
			// moves. From -0.27 the next step would be -0.25, so scrolling takes over.
			if (temp.x < -0.26f)
			{
				_marioTrans.position = temp;

				_mrioSpriteAnim.framesPerSecond = 10;
				temp = _marioTrans.rotation.eulerAngles;
                temp.y = 0.0f;
                _marioTrans.rotation = Quaternion.Euler(temp);
			}else{
				// With no tutorial, scrolling is unrestricted. At tutorial steps 1, 5, 7 and 9
				// nothing scrolls.
				if (Singleton<GV>.Instance.tutStepCount == 0)
				{
					_mrioSpriteAnim.framesPerSecond = 10;
					temp = _marioTrans.rotation.eulerAngles;
	                temp.y = 0.0f;
	                _marioTrans.rotation = Quaternion.Euler(temp);
	                
	                temp = _bgTransform.position;
					temp.x -= 0.8f * Time.deltaTime;
					_bgTransform.position = temp;

					temp = _bgNextTran.position;
					temp.x -= 0.8f * Time.deltaTime;
					_bgNextTran.position = temp;
				}
				else if(Singleton<GV>.Instance.tutStepCount != 1 && Singleton<GV>.Instance.tutStepCount != 5 && Singleton<GV>.Instance.tutStepCount != 7 && Singleton<GV>.Instance.tutStepCount != 9)
				{
					// Above 2.1 the world can scroll at any tutorial step that passes the check
					// above. Below it, scrolling goes on only when the step is not 2, which holds
					// the player at the first platform during step 2.
					if (_bgNextTran.position.x > 2.1f)
					{
						_mrioSpriteAnim.framesPerSecond = 10;
						temp = _marioTrans.rotation.eulerAngles;
		                temp.y = 0.0f;
		                _marioTrans.rotation = Quaternion.Euler(temp);
		                
		                temp = _bgTransform.position;
						temp.x -= 0.8f * Time.deltaTime;
						_bgTransform.position = temp;

						temp = _bgNextTran.position;
						temp.x -= 0.8f * Time.deltaTime;
						_bgNextTran.position = temp;
					}else if (Singleton<GV>.Instance.tutStepCount != 2)
					{
						_mrioSpriteAnim.framesPerSecond = 10;
						temp = _marioTrans.rotation.eulerAngles;
		                temp.y = 0.0f;
		                _marioTrans.rotation = Quaternion.Euler(temp);
		                
		                temp = _bgTransform.position;
						temp.x -= 0.8f * Time.deltaTime;
						_bgTransform.position = temp;

						temp = _bgNextTran.position;
						temp.x -= 0.8f * Time.deltaTime;
						_bgNextTran.position = temp;
					}
				}

				//Fireman Motion and DropperRobo motion
				if (Singleton<GV>.Instance.roboHeight != GV.RoboHeight.UpFlying)
				{
					if (_fireRoboTran.position.x < 800f)
					{
						if (_fireRoboTran.position.x > -800f)
						{
							temp = _fireRoboTran.position;
							temp.x -= 0.1f * Time.deltaTime;
							_fireRoboTran.position = temp;
						}
					}

					if (_dropRoboTrans.position.x < 800f)
					{
						if (_dropRoboTrans.position.x > -800f)
						{
							temp = _dropRoboTrans.position;
							temp.x -= 0.1f * Time.deltaTime;
							_dropRoboTrans.position = temp;
						}
					}
				}
				


				// Only one platform can wrap per frame because of the else-if. Example: BG1 at
				// -3.34 with BGNext at -0.04 moves BG1 to -0.04 + 3.3 = 3.26. The wrapped
				// platform's own box collider is disabled, and this class never turns it back on.
				if (_bgNextTran.position.x < -3.33333)
				{
					temp = _bgNextTran.position;
					temp.x = _bgTransform.position.x + 3.3f;
					_bgNextTran.position = temp;

					_bgNextboxColider.enabled = false;

					// prepareNextPlatform must run after the move, because it parents new content
					// to the platform picked by the parity of completedPlatforms.
					prepareNextPlatform ();
				}else if(_bgTransform.position.x < -3.33333){
					temp = _bgTransform.position;
					temp.x = _bgNextTran.position.x + 3.3f;
					_bgTransform.position = temp;

					if (BrickStuff!=null)
					{
						Destroy(BrickStuff);
						BrickStuff = null;
					}

					_bg1boxColider.enabled = false;

					prepareNextPlatform ();
				}
			}

		} else if (deviceXAcc < -0.06f && !Singleton<GV>.Instance.levelUpInProgress && !Singleton<GV>.Instance.gameOverInProgress) {
			// Walking left moves the player at 0.8 units per second and flips the sprite 180° on
			// y. Moves that would reach x -1.6 or less are dropped, so the player never walks off
			// the left edge. The world never scrolls right.
			if (Singleton<GV>.Instance.tutStepCount == 0)
			{
				_mrioSpriteAnim.framesPerSecond = 10;
				temp = _marioTrans.rotation.eulerAngles;
                temp.y = 180.0f;
                _marioTrans.rotation = Quaternion.Euler(temp);
                temp = _marioTrans.position;
				temp.x -= 0.8f * Time.deltaTime;
				if (temp.x > -1.6f)
				{	
					_marioTrans.position = temp;
				}
			}
			else if(Singleton<GV>.Instance.tutStepCount != 1 && Singleton<GV>.Instance.tutStepCount != 5 && Singleton<GV>.Instance.tutStepCount != 7 && Singleton<GV>.Instance.tutStepCount != 9)
			{
				_mrioSpriteAnim.framesPerSecond = 10;
				temp = _marioTrans.rotation.eulerAngles;
                temp.y = 180.0f;
                _marioTrans.rotation = Quaternion.Euler(temp);
				temp = _marioTrans.position;
				temp.x -= 0.8f * Time.deltaTime;
				if (temp.x > -1.6f)
				{	
					_marioTrans.position = temp;
				}
			}
		} else {
			// Standing still freezes the animation and shows the idle frame "mario1".
			_mrioSpriteAnim.framesPerSecond = 0;
			mario.GetComponent<UISprite>().spriteName = "mario1";
		}

		//Clouds moIN
		if (canCloudMove)
		{
			// Clouds drift at 0.02 units per second and wrap with the same 3.3 spacing and
			// -3.33333 threshold as the platforms.
			temp = _cloud1Tran.position;
			temp.x -= 0.02f * Time.deltaTime;
			_cloud1Tran.position = temp;
			
			temp = _cloud2Tran.position;
			temp.x -= 0.02f * Time.deltaTime;
			_cloud2Tran.position = temp;

			if (_cloud1Tran.position.x < -3.33333)
			{
				temp = _cloud1Tran.position;
				temp.x = _cloud2Tran.position.x + 3.3f;
				_cloud1Tran.position = temp;
			}else if(_cloud2Tran.position.x < -3.33333){
				temp = _cloud2Tran.position;
				temp.x = _cloud1Tran.position.x + 3.3f;
				_cloud2Tran.position = temp;
			}
		}


		// for reseting jumps
		if (Singleton<GV>.Instance.MarioIsReadyForJump)
		{
			// Landing (GV ready-to-jump) re-arms both jump kinds for the next airborne stretch.
			doneWithTap = false;
			doneWithDoubleTap = false;
		}


		// Level up is handled once: showFlash is cleared first, so the block runs a single time
		// per flash. Gravity is turned off around the teleport to (-1, 1.2) and turned back on
		// afterwards.
		if (Singleton<GV>.Instance.levelUpInProgress && Singleton<GV>.Instance.showFlash)
		{
			Singleton<GV>.Instance.showFlash = false;
			mario.rigidbody.useGravity = false;
			
			temp = _marioTrans.position;
			temp.x = -1f;
			temp.y = 1.2f;
			_marioTrans.position = temp;

			// Clears content named after the current and next platform numbers, so neither
			// platform keeps hurdles from the old level.
			RemoveHurdles (Singleton<GV>.Instance.completedPlatforms);
			RemoveHurdles (Singleton<GV>.Instance.completedPlatforms + 1);
			
			// The 100 sentinel for both gaps turns each platform into a full floor with no lava
			// holes.
			SetCollider (100f, 100f, 1);
			SetCollider (100f, 100f, 2);

			mario.rigidbody.useGravity = true;
			Singleton<GV>.Instance.levelUpInProgress = false;

			// The level is raised before SetNewEnvironmentAccordingToNewLevel and
			// setDistanceLable, which both read the new level.
			Singleton<GV>.Instance.currentLevel++;

			SetNewEnvironmentAccordingToNewLevel();

			Singleton<GV>.Instance.showads = true;
			
			levelupAdsCount++;
			
			// levelupAdsCount even means an interstitial appears on the 2nd, 4th, 6th… level up.
			if (levelupAdsCount % 2 == 0 )
			{
				SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
			}
			
			setDistanceLable();
			updateLevelLabel();
			// Platform numbering restarts at 2 each level. This matches the flag formula in
			// prepareNextPlatform, where level 1 puts its flag on platform 9.
			Singleton<GV>.Instance.completedPlatforms = 2;
			doneWithStair = false;
			doneWithLava = false;
			doneWithPipe = false;
			
			Singleton<GV>.Instance.firstHurdleHasCreated = false;
			Singleton<GV>.Instance.flagHasCreated = false;
			
			
			backgroundMusicPlayer.Play();
			
		}else if (Singleton<GV>.Instance.gameOverInProgress && Singleton<GV>.Instance.showFlash)
		{
			// Game over stops the music, starts the popup chain, and freezes the player by making
			// its body kinematic with no gravity at (-1, 1.2). restartGame undoes both physics
			// settings.
			Singleton<GV>.Instance.showFlash = false;
			backgroundMusicPlayer.Stop();
			animatePopupAndShowFlashAndAnimateButton();
			
			mario.rigidbody.useGravity = false;
			mario.rigidbody.isKinematic = true;
			
			temp = _marioTrans.position;
			temp.x = -1f;
			temp.y = 1.2f;
			_marioTrans.position = temp;
		}else if (Singleton<GV>.Instance.restartButtonPressed)
		{
			Singleton<GV>.Instance.restartButtonPressed = false;

			// The first play press only ends the intro, since Start already built the scene. Later
			// presses rebuild it through restartGame.
			if (firstAnimationInProgress)
			{
				firstAnimationInProgress = false;
				
			}else{
				//restart Game FUnctions
				restartGame();
			}
			
			LeanTween.moveX(playButton, -2.4f, 1f).setEase(LeanTweenType.easeSpring);
			LeanTween.moveX(rateButton, 2.4f, 1.4f).setEase(LeanTweenType.easeSpring);
			
			bestScore.SetActive(false);
			
			LeanTween.moveX(scoreHeader, 1.3f, 1f).setEase(LeanTweenType.easeSpring);
			LeanTween.moveX(distanceHeader, -1.3f, 1f).setEase(LeanTweenType.easeSpring);
			LeanTween.moveX(levelHeader, -1.3f, 1f).setEase(LeanTweenType.easeSpring);
			// Cancels the social panel's pulse loop before resetting its scale. Without this, the
			// pulse would keep rescaling it while it slides.
			LeanTween.cancel(socialPanel);
			socialPanel.transform.localScale = new Vector3(1f, 1f, 1f);

			// The tutorial check waits until the social panel has slid back to 0.
			LeanTween.moveLocalY(socialPanel, 0f, 0.8f).setEase(LeanTweenType.easeOutBounce).setOnComplete(CheckForTutorials);

			LeanTween.moveLocalX(leftDirectionButton, -514f, 1.4f).setEase(LeanTweenType.easeOutBounce);
			LeanTween.moveLocalX(rightDirectionButton, 514f, 1.4f).setEase(LeanTweenType.easeOutBounce);
		}else if (Singleton<GV>.Instance.rateButtonPressed)
		{
			Singleton<GV>.Instance.rateButtonPressed = false;
			// Clearing the flag first means one press opens the rate page once.
			AN_PoupsProxy.OpenAppRatePage (rateUrl);
		}

		if (Singleton<GV>.Instance.updateLabelRequired)
		{
			Singleton<GV>.Instance.updateLabelRequired = false;
			updateScoreLabel();
		}

		// Only one of these sounds plays per frame; any other raised flag stays set and plays on a
		// later frame. Example: a coin and a power-up in the same frame play the power-up now and
		// the coin next frame. The lava and enemy flags share one clip and are cleared together.
		if (Singleton<GV>.Instance.produceBigingSound)
		{
			Singleton<GV>.Instance.produceBigingSound = false;
			soundsEffectPlayer2.clip = powerUpSound;
			soundsEffectPlayer2.Play();
		}else if(Singleton<GV>.Instance.produceLavaSound || Singleton<GV>.Instance.produceBadavaSound)
		{
			Singleton<GV>.Instance.produceLavaSound = false;
			Singleton<GV>.Instance.produceBadavaSound = false;
			soundsEffectPlayer2.clip = lifeLost;
			soundsEffectPlayer2.Play();
		}else if (Singleton<GV>.Instance.produceReducingSound)
		{
			Singleton<GV>.Instance.produceReducingSound = false;
			soundsEffectPlayer2.clip = sizeReduce;
			soundsEffectPlayer2.Play();
		}else if (Singleton<GV>.Instance.produceCoinSound)
		{
			Singleton<GV>.Instance.produceCoinSound = false;
			soundsEffectPlayer2.clip = coinPick;
			soundsEffectPlayer2.Play();
		}


		if (Singleton<GV>.Instance.produceBadavaHittedSound)
		{
			Singleton<GV>.Instance.produceBadavaHittedSound = false;
			soundsEffectPlayer3.clip = hitBadava;
			soundsEffectPlayer3.Play();
		}else if (Singleton<GV>.Instance.produceBumpedSound)
		{
			Singleton<GV>.Instance.produceBumpedSound = false;
			soundsEffectPlayer3.clip = bumpedSound;
			soundsEffectPlayer3.Play();
		}

		if (Singleton<GV>.Instance.pauseBackgroundMusic)
		{
			Singleton<GV>.Instance.pauseBackgroundMusic = false;
			backgroundMusicPlayer.Stop();
		}



		// Time.timeScale 0 pauses physics and tweens while the exit dialog is open;
		// OnDialogPopUpClose restores it.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			AndroidDialog dialog = AndroidDialog.Create ("Confirm !!", "Do you really want to exit?");
			dialog.addEventListener("complete", OnDialogPopUpClose); 
			Time.timeScale = 0f;
		}
		// Only step 3 passes this test. Raising the step to 4 at once keeps the particle and the
		// delayed call from starting again on the next frame.
		if (Singleton<GV>.Instance.tutStepCount != 0 && Singleton<GV>.Instance.tutStepCount == 3)
		{
			Singleton<GV>.Instance.tutStepCount = 4;
			tutParticle.SetActive(true);
			LeanTween.delayedCall (1.2f, enableSecondTutorialScreen);
		}
	}

	/// <summary>
	/// Runs 1.2 s after step 3. It removes the particle and moves to step 5, which shows the
	/// small-jump instruction and blocks presses until the step moves on.
	/// </summary>
	void enableSecondTutorialScreen()
	{
		Destroy(tutParticle);
		realLabel.GetComponent<UILabel>().text = "Tap anywhere on screen for small jump";
		tutLabel.SetActive(true);
		Singleton<GV>.Instance.tutStepCount = 5;
	}

	/// <summary>
	/// Resumes time and clears the popup flag whatever the answer; only the result string "YES"
	/// quits the app.
	/// </summary>
	void OnDialogPopUpClose(CEvent e) {
		(e.dispatcher as AndroidDialog) .removeEventListener("complete", OnDialogPopUpClose); 
		string result =  e.data.ToString ();
		Time.timeScale = 1f;
		Singleton<GV>.Instance.popupInProgress = false;
		if (result == "YES")
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// Refused during the intro, level up, game over, or when a small jump has already been used in
	/// this airborne stretch. It sets an upward velocity of 3.6 and drops any horizontal velocity.
	/// </summary>
	void MakeSimplejump()
	{
		if (!doneWithTap && !firstAnimationInProgress && !Singleton<GV>.Instance.levelUpInProgress && !Singleton<GV>.Instance.gameOverInProgress)
		{
			doneWithTap = true;
			temp = Vector3.zero;
			temp.y = 3.6f;

			soundsEffectPlayer.clip = smallJump;
			soundsEffectPlayer.Play();
			
			mario.rigidbody.velocity = temp;

			// Tutorial step 6 means the player was asked for a small jump. Succeeding moves to
			// step 7 and shows the long-jump instruction.
			if (Singleton<GV>.Instance.tutStepCount == 6)
			{
				Singleton<GV>.Instance.tutStepCount = 7;
				realLabel.GetComponent<UILabel>().text = "Congratulations!!\n\nNow tap twice for long jump";
				tutLabel.SetActive(true);
			}

		}
	}
	

	/// <summary>
	/// Uses the same guards as the small jump but with its own flag, so a double tap first gives
	/// the small jump (3.6) and then overwrites it with 3.8 in mid-air.
	/// </summary>
	void MakeLongJump()
	{
		if (!doneWithDoubleTap && !firstAnimationInProgress && !Singleton<GV>.Instance.levelUpInProgress && !Singleton<GV>.Instance.gameOverInProgress)
		{
			doneWithDoubleTap = true;
			temp = Vector3.zero;
			temp.y = 3.8f;

			soundsEffectPlayer.clip = longJump;
			soundsEffectPlayer.Play();
			
			mario.rigidbody.velocity = temp;


			// Tutorial step 8 advances to 9 and shows the closing tutorial text.
			if (Singleton<GV>.Instance.tutStepCount == 8)
			{
				Singleton<GV>.Instance.tutStepCount = 9;
				realLabel.GetComponent<UILabel>().text = "That's it!! Only Jumping and Right Left movement is your total control. No fire and other hidden controls.\n\nNow avoid all hurdles in your way and complete maximum levels but first accept three level challenge :)";
				tutLabel.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Called once per platform wrap. It counts down distance, adds score, clears old content, then
	/// stocks the platform. Parity of completedPlatforms after the increment picks the target: even
	/// means BGNext (collider set 2), odd means BG1 (set 1).
	/// </summary>
	void prepareNextPlatform()
	{
		Singleton<GV>.Instance.currentDistance--;
		updateDistanceLabel();

		// Each platform is worth 10 × level points, for example 30 per platform on level 3.
		Singleton<GV>.Instance.currentScore += (10 * Singleton<GV>.Instance.currentLevel);
		updateScoreLabel();

		// Removes content named completedPlatforms − 1 before the counter moves on.
		RemoveHurdles(Singleton<GV>.Instance.completedPlatforms);

		// The flag goes on platform 9 + 4 × (level − 1): 9 on level 1, 13 on level 2. The platform
		// after it is left empty. With numbering starting at 2, that is 7 wraps on level 1,
		// matching the starting distance count of 8 going down to 1.
		Singleton<GV>.Instance.completedPlatforms++;

		//insert flag here
		if (9 + 4 * (Singleton<GV>.Instance.currentLevel - 1) == Singleton<GV>.Instance.completedPlatforms)
		{
			insertFlag();
		}else if (9 + 4 * (Singleton<GV>.Instance.currentLevel - 1) == Singleton<GV>.Instance.completedPlatforms - 1)
		{
			// The platform right after the flag gets a full floor and nothing else.
			insertPipeStairLava (GV.PlatformType.Nothing);
		}else if (Singleton<GV>.Instance.completedPlatforms % 2 != 0)//3 coins
		{
			// Odd platforms never get hurdles, only enemies by level and often coins.
			insertPipeStairLava (GV.PlatformType.Nothing);
			insertBadavasOnPlatform(GV.BadavaQuantity.Nothing);
			// Random.Range(1, 101) yields 1–100, so values below 70 give coins 69% of the time.
			if (Random.Range(1, 101) < 70)
			{
				insertCoinsOnPlatform();
			}
		}else if (Singleton<GV>.Instance.completedPlatforms % 2 == 0){//pipe stuff

			// Even platforms get hurdles. Single hurdles get the Single enemy set and paired
			// hurdles get the Double set, which keeps the busiest platforms lighter on enemies.
			GV.PlatformType tempType = getPipeStairOrLava();
			insertPipeStairLava (tempType);
			if (tempType == GV.PlatformType.Nothing)
			{
				insertBadavasOnPlatform(GV.BadavaQuantity.Nothing);
			}else if(tempType == GV.PlatformType.Lava || tempType == GV.PlatformType.Stair || tempType == GV.PlatformType.Pipe)
			{
				insertBadavasOnPlatform(GV.BadavaQuantity.Single);
			}else {
				insertBadavasOnPlatform(GV.BadavaQuantity.Double);
			}
		}
	}

	/// <summary>
	/// Level tiers are 1–2, 3–4 and 5+. Nothing gives 1, 2 or 3 enemies by tier; Single gives 0, 1
	/// or 2; Double gives 0, 0 or 1. Extra enemies arrive 0.4 s apart through coroutines.
	/// </summary>
	void insertBadavasOnPlatform(GV.BadavaQuantity quantity)
	{
		if (quantity == GV.BadavaQuantity.Nothing)
		{
			//level1
			if (Singleton<GV>.Instance.currentLevel < 3)
			{
				//show badava1
				Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaOne;
				// badavaNum is set just before Instantiate. Code that runs inside the new object's
				// Awake during Instantiate therefore reads the matching number.
				go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
				go.gameObject.tag = "badava";
				// Parent follows the same parity rule as prepareNextPlatform: even means BGNext,
				// odd means BG1.
				if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
					go.transform.parent = _bgNextTran;
				else
					go.transform.parent = _bgTransform;
				go.transform.localScale = new Vector3(1f, 1f, 1f);
			}else if(Singleton<GV>.Instance.currentLevel < 5){//level2
				//show badava1
				Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaOne;
				go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
				go.gameObject.tag = "badava";
				if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
					go.transform.parent = _bgNextTran;
				else
					go.transform.parent = _bgTransform;
				go.transform.localScale = new Vector3(1f, 1f, 1f);
				//show badava2
				StartCoroutine(addSecondOnly());
			}else{//level3
				//show badava1
				Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaOne;
				go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
				go.gameObject.tag = "badava";
				if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
					go.transform.parent = _bgNextTran;
				else
					go.transform.parent = _bgTransform;
				go.transform.localScale = new Vector3(1f, 1f, 1f);
				//show badava2 , 3
				StartCoroutine(addSecondThenThird());
			}
		}else if(quantity == GV.BadavaQuantity.Single){
			//level1
			if (Singleton<GV>.Instance.currentLevel < 3)
			{
				//show nothing
			}else if(Singleton<GV>.Instance.currentLevel < 5){//level2
				//show badava1
				Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaOne;
				go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
				go.gameObject.tag = "badava";
				if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
					go.transform.parent = _bgNextTran;
				else
					go.transform.parent = _bgTransform;
				go.transform.localScale = new Vector3(1f, 1f, 1f);
			}else{//level3
				//show badava1
				Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaOne;
				go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
				go.gameObject.tag = "badava";
				if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
					go.transform.parent = _bgNextTran;
				else
					go.transform.parent = _bgTransform;
				go.transform.localScale = new Vector3(1f, 1f, 1f);
				//show badava2
				StartCoroutine(addSecondOnly());
			}
		}else if(quantity == GV.BadavaQuantity.Double){
			// The second test covers the first, so any level below 5 gets no enemy here.
			if (Singleton<GV>.Instance.currentLevel < 3 || Singleton<GV>.Instance.currentLevel < 5)//level1 level2
			{
				
			}else{//leve3
				//show badava1
				Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaOne;
				go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
				go.gameObject.tag = "badava";
				if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
					go.transform.parent = _bgNextTran;
				else
					go.transform.parent = _bgTransform;
				go.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		
	}
	
	/// <summary>
	/// The parent is picked from completedPlatforms when the 0.4 s delay ends, so a wrap during the
	/// wait puts this enemy on the other platform.
	/// </summary>
	IEnumerator addSecondOnly() {
		yield return new WaitForSeconds(0.4f);
		//show badava2
		Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaTwo;
		go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		go.gameObject.tag = "badava";
		if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			go.transform.parent = _bgNextTran;
		else
			go.transform.parent = _bgTransform;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// Spawns the second enemy and then starts addThird, giving a 0.4 s gap before each of the two
	/// later enemies.
	/// </summary>
	IEnumerator addSecondThenThird() {
		yield return new WaitForSeconds(0.4f);
		//show badava2
		Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaTwo;
		go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		go.gameObject.tag = "badava";
		if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			go.transform.parent = _bgNextTran;
		else
			go.transform.parent = _bgTransform;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		
		StartCoroutine(addThird());
	}
	
	IEnumerator addThird() {
		yield return new WaitForSeconds(0.4f);

		//show badava3
		Singleton<GV>.Instance.badavaNum = GV.BadavaNumber.BadavaThree;
		go = Instantiate(badava, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		go.gameObject.tag = "badava";
		if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			go.transform.parent = _bgNextTran;
		else
			go.transform.parent = _bgTransform;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	
	/// <summary>
	/// Random.Range(1, 4) with ints yields 1, 2 or 3, so each coin prefab has a one-in-three
	/// chance.
	/// </summary>
	void insertCoinsOnPlatform(){
		int num = Random.Range(1, 4);
		if (num == 1)
		{
			go = Instantiate(coins5, Vector3.zero, Quaternion.identity) as GameObject;
		}else if(num == 2)
		{
			go = Instantiate(coins7, Vector3.zero, Quaternion.identity) as GameObject;
		}else{
			go = Instantiate(coins9, Vector3.zero, Quaternion.identity) as GameObject;
		}
		// Named with the platform number, so RemoveHurdles(completedPlatforms + 1) removes these
		// coins.
		go.gameObject.name = string.Empty + Singleton<GV>.Instance.completedPlatforms;
		if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			go.transform.parent = _bgNextTran;
		else
			go.transform.parent = _bgTransform;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		// Local y 400 lifts the coins above the platform within its parent's local space.
		go.transform.localPosition = new Vector3(1f, 400f, 1f);	
	}
	
	/// <summary>
	/// Places one or two hurdles at random x on the platform picked by parity. It sets that
	/// platform's floor with SetCollider: 100 for no gap, or lavaX/secondLavaX for lava holes.
	/// Pairs split the platform, with the first piece on the left range and the second on the
	/// right.
	/// </summary>
	void insertPipeStairLava (GV.PlatformType type)
	{
		// Nothing still resets the target platform to a full floor, clearing gaps left from
		// earlier lava.
		if (type == GV.PlatformType.Nothing)
		{
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				SetCollider(100f, 100f, 2);
			else
				SetCollider(100f, 100f, 1);
		}else if(type == GV.PlatformType.Pipe)
		{
			// Hurdles are named "1"–"3" and tagged "hurdle". Because of those names, RemoveHurdles
			// calls for platform numbers 2–4 also destroy them.
			go = Instantiate(pipe, new Vector3(Random.Range(-1.2f, 1.2f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "1";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0){
				go.transform.parent = _bgNextTran;
				SetCollider(100f, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(100f, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
		}else if(type == GV.PlatformType.Lava)
		{
			// The lava piece and its collider gap each use their own Random.Range call. lavaX is the
			// value handed to SetCollider.
			Singleton<GV>.Instance.lavaX = Random.Range(-1.2f, 1.2f);
			
			go = Instantiate(lava, new Vector3(Random.Range(-1.2f, 1.2f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "1";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			{
				go.transform.parent = _bgNextTran;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
		}else if(type == GV.PlatformType.Stair)
		{
			go = Instantiate(stairs, new Vector3(Random.Range(-1.2f, 1.2f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "1";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0){
				go.transform.parent = _bgNextTran;
				SetCollider(100f, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(100f, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			// Stairs are rotated 90° about z after parenting.
			temp = go.transform.rotation.eulerAngles;
            temp.z = 90.0f;
            go.transform.rotation = Quaternion.Euler(temp);
		}else if(type == GV.PlatformType.PipePipe)
		{
			go = Instantiate(pipe, new Vector3(Random.Range(-1.2f, -0.34f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "2";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				go.transform.parent = _bgNextTran;
			else
				go.transform.parent = _bgTransform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			
			go = Instantiate(pipe, new Vector3(Random.Range(1.2f, 0.34f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "3";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0){
				go.transform.parent = _bgNextTran;
				SetCollider(100f, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(100f, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
		}else if(type == GV.PlatformType.PipeLava)
		{
			go = Instantiate(pipe, new Vector3(Random.Range(-1.2f, -0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "2";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				go.transform.parent = _bgNextTran;
			else
				go.transform.parent = _bgTransform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			
			// lavaX is kept in GV, so other code can read the gap position of the latest lava.
			Singleton<GV>.Instance.lavaX = Random.Range(1.2f, 0.4f);
			
			go = Instantiate(lava, new Vector3(Random.Range(1.2f, 0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "1";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			{
				go.transform.parent = _bgNextTran;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
		}else if(type == GV.PlatformType.PipeStair)
		{
			go = Instantiate(pipe, new Vector3(Random.Range(-1.2f, -0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "2";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				go.transform.parent = _bgNextTran;
			else
				go.transform.parent = _bgTransform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			
			go = Instantiate(stairs, new Vector3(Random.Range(1.2f, 0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "3";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0){
				go.transform.parent = _bgNextTran;
				SetCollider(100f, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(100f, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			temp = go.transform.rotation.eulerAngles;
            temp.z = 90.0f;
            go.transform.rotation = Quaternion.Euler(temp);
		}else if(type == GV.PlatformType.LavaLava)
		{
			Singleton<GV>.Instance.lavaX = Random.Range(-1.2f, -0.34f);
			
			go = Instantiate(lava, new Vector3(Random.Range(-1.2f, -0.34f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "2";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				go.transform.parent = _bgNextTran;
			else
				go.transform.parent = _bgTransform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			
			// The second lava gap goes into secondLavaX, so SetCollider gets both gap positions and
			// builds the two-gap floor.
			Singleton<GV>.Instance.secondLavaX = Random.Range(1.2f, 0.4f);
			
			go = Instantiate(lava, new Vector3(Random.Range(1.2f, 0.34f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "3";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			{
				go.transform.parent = _bgNextTran;
				SetCollider(Singleton<GV>.Instance.lavaX, Singleton<GV>.Instance.secondLavaX, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(Singleton<GV>.Instance.lavaX, Singleton<GV>.Instance.secondLavaX, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
		}else if(type == GV.PlatformType.LavaPipe)
		{
			Singleton<GV>.Instance.lavaX = Random.Range(-1.2f, -0.4f);
			
			go = Instantiate(lava, new Vector3(Random.Range(-1.2f, -0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "1";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			{
				go.transform.parent = _bgNextTran;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			
			go = Instantiate(pipe, new Vector3(Random.Range(1.2f, 0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "3";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				go.transform.parent = _bgNextTran;
			else
				go.transform.parent = _bgTransform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
		}else if(type == GV.PlatformType.LavaStair)
		{
			Singleton<GV>.Instance.lavaX = Random.Range(-1.2f, -0.4f);
			
			go = Instantiate(lava, new Vector3(Random.Range(-1.2f, -0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "1";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			{
				go.transform.parent = _bgNextTran;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			
			go = Instantiate(stairs, new Vector3(Random.Range(1.2f, 0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "3";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				go.transform.parent = _bgNextTran;
			else
				go.transform.parent = _bgTransform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			temp = go.transform.rotation.eulerAngles;
            temp.z = 90.0f;
            go.transform.rotation = Quaternion.Euler(temp);
		}else if(type == GV.PlatformType.StairStair)
		{
			go = Instantiate(stairs, new Vector3(Random.Range(-1.2f, -0.34f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "2";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				go.transform.parent = _bgNextTran;
			else
				go.transform.parent = _bgTransform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			temp = go.transform.rotation.eulerAngles;
            temp.z = 90.0f;
            go.transform.rotation = Quaternion.Euler(temp);
			
			go = Instantiate(stairs, new Vector3(Random.Range(1.2f, 0.34f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "3";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0){
				go.transform.parent = _bgNextTran;
				SetCollider(100f, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(100f, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			temp = go.transform.rotation.eulerAngles;
            temp.z = 90.0f;
            go.transform.rotation = Quaternion.Euler(temp);
		}else if(type == GV.PlatformType.StairLava)
		{
			go = Instantiate(stairs, new Vector3(Random.Range(-1.2f, -0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "2";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
				go.transform.parent = _bgNextTran;
			else
				go.transform.parent = _bgTransform;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			temp = go.transform.rotation.eulerAngles;
            temp.z = 90.0f;
            go.transform.rotation = Quaternion.Euler(temp);
			
			Singleton<GV>.Instance.lavaX = Random.Range(1.2f, 0.4f);
			
			go = Instantiate(lava, new Vector3(Random.Range(1.2f, 0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "1";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			{
				go.transform.parent = _bgNextTran;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(Singleton<GV>.Instance.lavaX, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			
		}else if(type == GV.PlatformType.StairPipe)
		{
			go = Instantiate(stairs, new Vector3(Random.Range(-1.2f, -0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "2";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
			{
				go.transform.parent = _bgNextTran;
				SetCollider(100f, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(100f, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			temp = go.transform.rotation.eulerAngles;
            temp.z = 90.0f;
            go.transform.rotation = Quaternion.Euler(temp);
			
			go = Instantiate(pipe, new Vector3(Random.Range(1.2f, 0.4f), -0.4f, 0), Quaternion.identity) as GameObject;
			go.gameObject.name = "3";
			go.gameObject.tag = "hurdle";
			if (Singleton<GV>.Instance.completedPlatforms % 2 == 0){
				go.transform.parent = _bgNextTran;
				SetCollider(100f, 100f, 2);
			}else{
				go.transform.parent = _bgTransform;
				SetCollider(100f, 100f, 1);
			}
			go.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
	
	/// <summary>
	/// For the first three hurdled platforms of a level, this hands out each of Stair, Lava and
	/// Pipe once, in random order. After that it picks evenly among all twelve single and paired
	/// types, since Random.Range(1, 13) gives 1..12. The done flags are cleared on level up and on
	/// restart.
	/// </summary>
	GV.PlatformType getPipeStairOrLava()
	{
		// All three singles used: Random.Range(1, 13) picks one of twelve types, each with a 1/12
		// chance.
		if (doneWithStair && doneWithLava && doneWithPipe)
		{
			int num = Random.Range(1, 13);
			if (num == 1)
				return GV.PlatformType.Lava;
			else if(num == 2)
				return GV.PlatformType.LavaLava;
			else if(num == 3)
				return GV.PlatformType.LavaPipe;
			else if(num == 4)
				return GV.PlatformType.LavaStair;
			else if(num == 5)
				return GV.PlatformType.Pipe;
			else if(num == 6)
				return GV.PlatformType.PipeLava;
			else if(num == 7)
				return GV.PlatformType.PipePipe;
			else if(num == 8)
				return GV.PlatformType.PipeStair;
			else if(num == 9)
				return GV.PlatformType.Stair;
			else if(num == 10)
				return GV.PlatformType.StairLava;
			else if(num == 11)
				return GV.PlatformType.StairPipe;
			else
				return GV.PlatformType.StairStair;
		}else{
			// One random try, then a second; if both land on used types, the fallback below gives
			// the first unused type in the order Stair, Lava, Pipe.
			int num = Random.Range(1, 4);
			if (num == 1 && !doneWithStair)
			{
				doneWithStair = true;
				return GV.PlatformType.Stair;
			}else if(num == 2 && !doneWithLava){
				doneWithLava = true;
				return GV.PlatformType.Lava;
			}else if(num == 3 && !doneWithPipe){
				doneWithPipe = true;
				return GV.PlatformType.Pipe;
			}else{
				
				num = Random.Range(1, 4);
				if (num == 1 && !doneWithStair)
				{
					doneWithStair = true;
					return GV.PlatformType.Stair;
				}else if(num == 2 && !doneWithLava){
					doneWithLava = true;
					return GV.PlatformType.Lava;
				}else if(num == 3 && !doneWithPipe){
					doneWithPipe = true;
					return GV.PlatformType.Pipe;
				}else if (!doneWithStair){
					// Reached only when both random tries hit used types, so at least one single
					// is still free here.
					doneWithStair = true;
					return GV.PlatformType.Stair;
				}else if (!doneWithLava){
					doneWithLava = true;
					return GV.PlatformType.Lava;
				}else{
					doneWithPipe = true;
					return GV.PlatformType.Pipe;
				}
			}
		}
	}

	/// <summary>
	/// Scans every GameObject in the scene and destroys those named exactly platformNumber − 1.
	/// Example: RemoveHurdles(5) destroys every object named "4", whatever its parent. The scan
	/// costs time in proportion to the scene's object count.
	/// </summary>
	void RemoveHurdles (int platformNumber)
	{
		foreach (GameObject o in (GameObject[]) FindObjectsOfType (typeof(GameObject)))
		{
			if (o.name == string.Empty + (platformNumber - 1))
				Destroy (o);
		}
	}

	/// <summary>
	/// leftPosition and rightPosition are gap x positions, with 100 meaning no gap. With both set,
	/// three floor pieces surround two gaps. With neither set, all three are on and Centre gets
	/// scale x 1. With only the left gap set, Centre is off and Right and Left flank that one gap.
	/// platformNo 1 is BG1's colliders and 2 is BGNext's; other values change nothing.
	/// </summary>
	void SetCollider (float leftPosition, float rightPosition, int platformNo)
	{
		// A right-only gap (left 100, right set) matches none of the three cases and changes
		// nothing.
		if (leftPosition != 100f && rightPosition != 100f)
		{
			if (platformNo == 1)
			{
				p1Big.enabled = true;
				p1Left.enabled = true;
				p1Right.enabled = true;

				temp = p1Right.transform.position;
				// The Right-named collider sits midway between -1.666 and leftPosition − 0.28.
				// Example with leftPosition 0: -1.666 + (1.666 − 0.28) / 2 = -0.973.
				temp.x = -1.666f + ((leftPosition + 1.666f) - 0.28f) / 2;
				p1Right.transform.position = temp;

				temp = p1Right.transform.localScale;
				// Width is that span, 1.386 for leftPosition 0, times 0.30120483, giving about
				// 0.4175.
				temp.x = ((leftPosition - p1Right.transform.position.x) - 0.28f) * 2 * 0.30120483f;
				p1Right.transform.localScale = temp;
				
				temp = p1Right.transform.position;
				// The computed position is shifted by +3.32 in world x, so -0.973 becomes 2.347.
				temp.x += 3.32f;
				p1Right.transform.position = temp;


				temp = p1Left.transform.position;
				// The Left-named collider mirrors this on the other side, between rightPosition +
				// 0.28 and 1.666.
				temp.x = 1.666f - ((1.666f - rightPosition) - 0.28f) / 2;
				p1Left.transform.position = temp;
				
				temp = p1Left.transform.localScale;
				temp.x = ((p1Left.transform.position.x - rightPosition) - 0.28f) * 2 * 0.30120483f;
				p1Left.transform.localScale = temp;
				
				temp = p1Left.transform.position;
				temp.x += 3.32f;
				p1Left.transform.position = temp;


				temp = p1Big.transform.position;
				// Centre sits halfway between the two gaps. Example: gaps at -0.8 and 0.8 place it
				// at 0.
				temp.x = (rightPosition + leftPosition) / 2;
				p1Big.transform.position = temp;
				
				
				temp = p1Big.transform.localScale;
				// For gaps at -0.8 and 0.8, scale is (1.6 − 0.4648) × 0.30120483 ≈ 0.342.
				temp.x = (rightPosition - leftPosition - 0.4648f) * 0.30120483f;
				p1Big.transform.localScale = temp;
				
				
				temp = p1Big.transform.position;
				temp.x += 3.32f;
				p1Big.transform.position = temp;
			}else if (platformNo == 2)
			{
				p2Big.enabled = true;
				p2Left.enabled = true;
				p2Right.enabled = true;

				temp = p2Right.transform.position;
				temp.x = -1.666f + ((leftPosition + 1.666f) - 0.28f) / 2;
				p2Right.transform.position = temp;
				
				temp = p2Right.transform.localScale;
				temp.x = ((leftPosition - p2Right.transform.position.x) - 0.28f) * 2 * 0.30120483f;
				p2Right.transform.localScale = temp;
				
				temp = p2Right.transform.position;
				temp.x += 3.32f;
				p2Right.transform.position = temp;
				
				
				temp = p2Left.transform.position;
				temp.x = 1.666f - ((1.666f - rightPosition) - 0.28f) / 2;
				p2Left.transform.position = temp;
				
				temp = p2Left.transform.localScale;
				temp.x = ((p2Left.transform.position.x - rightPosition) - 0.28f) * 2 * 0.30120483f;
				p2Left.transform.localScale = temp;
				
				temp = p2Left.transform.position;
				temp.x += 3.32f;
				p2Left.transform.position = temp;
				
				
				temp = p2Big.transform.position;
				temp.x = (rightPosition + leftPosition) / 2;
				p2Big.transform.position = temp;
				
				
				temp = p2Big.transform.localScale;
				temp.x = (rightPosition - leftPosition - 0.4648f) * 0.30120483f;
				p2Big.transform.localScale = temp;
				
				
				temp = p2Big.transform.position;
				temp.x += 3.32f;
				p2Big.transform.position = temp;
			}
		}else if (leftPosition == 100f && rightPosition == 100f)
		{
			// All three pieces are re-enabled and Centre is reset to full width. Positions of
			// Right and Left are left as the last gap layout set them.
			if (platformNo == 1)
			{
				p1Big.enabled = true;
				p1Left.enabled = true;
				p1Right.enabled = true;

				temp = p1Big.transform.localScale;
				temp.x = 1f;
				p1Big.transform.localScale = temp;
			}else if (platformNo == 2)
			{
				p2Big.enabled = true;
				p2Left.enabled = true;
				p2Right.enabled = true;

				temp = p2Big.transform.localScale;
				temp.x = 1f;
				p2Big.transform.localScale = temp;
			}
		}else if (leftPosition != 100f && rightPosition == 100f)
		{
			if (platformNo == 1)
			{
				// With only one gap, Centre is off, and both side pieces are sized from
				// leftPosition: Right covers the span to its left and Left the span to its right.
				p1Big.enabled = false;
				p1Left.enabled = true;
				p1Right.enabled = true;

				temp = p1Right.transform.position;
				temp.x = -1.666f + ((leftPosition + 1.666f) - 0.28f) / 2;
				p1Right.transform.position = temp;

				temp = p1Right.transform.localScale;
				temp.x = ((leftPosition - p1Right.transform.position.x) - 0.28f) * 2 * 0.30120483f;
				p1Right.transform.localScale = temp;
				
				temp = p1Right.transform.position;
				temp.x += 3.32f;
				p1Right.transform.position = temp;


				temp = p1Left.transform.position;
				// Example with leftPosition 0: 1.666 − (1.666 − 0.28) / 2 = 0.973, width 0.693 × 2
				// × 0.30120483 ≈ 0.4175, then 0.973 + 3.32 = 4.293.
				temp.x = 1.666f - ((1.666f - leftPosition) - 0.28f) / 2;
				p1Left.transform.position = temp;
				
				temp = p1Left.transform.localScale;
				temp.x = ((p1Left.transform.position.x - leftPosition) - 0.28f) * 2 * 0.30120483f;
				p1Left.transform.localScale = temp;
				
				temp = p1Left.transform.position;
				temp.x += 3.32f;
				p1Left.transform.position = temp;
			}else if (platformNo == 2)
			{
				p2Big.enabled = false;
				p2Left.enabled = true;
				p2Right.enabled = true;

				temp = p2Right.transform.position;
				temp.x = -1.666f + ((leftPosition + 1.666f) - 0.28f) / 2;
				p2Right.transform.position = temp;
				
				temp = p2Right.transform.localScale;
				temp.x = ((leftPosition - p2Right.transform.position.x) - 0.28f) * 2 * 0.30120483f;
				p2Right.transform.localScale = temp;
				
				temp = p2Right.transform.position;
				temp.x += 3.32f;
				p2Right.transform.position = temp;
				
				
				temp = p2Left.transform.position;
				temp.x = 1.666f - ((1.666f - leftPosition) - 0.28f) / 2;
				p2Left.transform.position = temp;
				
				temp = p2Left.transform.localScale;
				temp.x = ((p2Left.transform.position.x - leftPosition) - 0.28f) * 2 * 0.30120483f;
				p2Left.transform.localScale = temp;
				
				temp = p2Left.transform.position;
				temp.x += 3.32f;
				p2Left.transform.position = temp;
			}
		}
	}

	/// <summary>
	/// The flag platform gets a full floor on whichever side parity selects. GV.flagHasCreated
	/// records that the flag exists this level.
	/// </summary>
	void insertFlag()
	{
		go = Instantiate(flag, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Singleton<GV>.Instance.flagHasCreated = true;
		if (Singleton<GV>.Instance.completedPlatforms % 2 == 0)
		{
			go.transform.parent = _bgNextTran;
			SetCollider(100f, 100f, 2);
		}else{
			go.transform.parent = _bgTransform;
			SetCollider(100f, 100f, 1);
		}
		go.transform.localScale = new Vector3(1f, 1f, 1f);
	}


	/// <summary>
	/// Starts the game-over chain. The popup is scaled and placed in two near-instant steps, then
	/// dropped with a bounce, held, and slid out before AnimateButtons runs. It is named with the
	/// platform number so RemoveHurdles can find it.
	/// </summary>
	void animatePopupAndShowFlashAndAnimateButton()
	{
		go = Instantiate(popUp, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		go.GetComponent<UISprite>().depth = 1010;
		go.name = string.Empty + Singleton<GV>.Instance.completedPlatforms;
		// Each step's setOnComplete names the next step, so move1 through move4 run strictly in
		// sequence on go.
		LeanTween.scale(go, new Vector2(30f, 55f), 0.01f).setOnComplete(move1);
	}

	void move1()
	{
		LeanTween.moveY(go, -1.98f, 0.01f).setOnComplete(move15);
	}

	void move15()
	{
		LeanTween.scale(go, new Vector2(30f, 55f), 0.01f).setOnComplete(move2);
	}

	/// <summary>
	/// The game-over sound plays as the popup drops. The direction buttons slide out to ±700 at the
	/// same time, and AnimateButtons' caller slides them back to ±514 on restart.
	/// </summary>
	void move2()
	{
		soundsEffectPlayer.clip = gameOverSound;
		soundsEffectPlayer.Play();
		Singleton<GV>.Instance.upRoboReplacementCount++; 
		LeanTween.moveLocalY(go, -60f, 1.4f).setOnComplete(move3).setEase(LeanTweenType.easeOutBounce);

		LeanTween.moveLocalX(leftDirectionButton, -700f, 1.4f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.moveLocalX(rightDirectionButton, 700f, 1.4f).setEase(LeanTweenType.easeOutBounce);
	}

	/// <summary>
	/// Requiring both multiples of 3 and of 2 means an ad only on the 6th, 12th, 18th… game over.
	/// </summary>
	void move3()
	{
		gameOverAdsCount++;
		if (gameOverAdsCount % 3 == 0 && gameOverAdsCount % 2 == 0 )
		{
			SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
		}
		LeanTween.moveLocalY(go, -60f, 0.6f).setOnComplete(move4);
	}

	void move4()
	{
		LeanTween.moveLocalY(go, -760f, 0.8f).setOnComplete(AnimateButtons);
	}

	/// <summary>
	/// Brings up the menu after the intro fall or after each game over. It resets clouds, restarts
	/// music, slides in play and rate buttons, and pulls the headers outward. Clearing
	/// GV.startingCodeExecuted is what lets restartGame run on the next play press.
	/// </summary>
	void AnimateButtons()
	{
		Singleton<GV>.Instance.shareButtonIsAllowed = true;

		Cloud1.GetComponent<UISprite>().spriteName = "Clouds";
		Cloud2.GetComponent<UISprite>().spriteName = "Clouds";

		// On calls after the intro, the best score is saved and shown, leftover platform content
		// is cleared, and the social panel drops in and starts pulsing.
		if (!firstTimee)
		{
			ShowBestScore();
			RemoveHurdles (Singleton<GV>.Instance.completedPlatforms);
			RemoveHurdles (Singleton<GV>.Instance.completedPlatforms + 1);

			LeanTween.moveLocalY(socialPanel, 170f, 1.2f).setEase(LeanTweenType.easeOutBounce).setOnComplete(SocialPanelScaleUp);
		}else{
			
			firstTimee = false;
		}
		backgroundMusicPlayer.Play();
		LeanTween.moveX(playButton, 0f, 1f).setEase(LeanTweenType.easeSpring);
		LeanTween.moveX(rateButton, 0f, 1.4f).setEase(LeanTweenType.easeSpring);
		
		Singleton<GV>.Instance.startingCodeExecuted = false;
		
		LeanTween.moveX(scoreHeader, 2.08f, 1f).setEase(LeanTweenType.easeSpring);
		LeanTween.moveX(distanceHeader, -2.08f, 1f).setEase(LeanTweenType.easeSpring);
		LeanTween.moveX(levelHeader, -2.08f, 1f).setEase(LeanTweenType.easeSpring);
	}

	/// <summary>
	/// The first four times the menu closes, as counted in PlayerPrefs "tutCount", it opens the
	/// tutorial at step 1. From the fifth on, the tutorial objects are destroyed, so later code
	/// must not touch them.
	/// </summary>
	void CheckForTutorials()
	{
		int tutCount = PlayerPrefs.GetInt("tutCount", 0);
		print ("tempTutCount = " + tutCount);
		if (tutCount < 4)
		{
			PlayerPrefs.SetInt ("tutCount", tutCount + 1);
			//activate tut1
			tutLabel.SetActive(true);
			icecream.SetActive(true);
			Singleton<GV>.Instance.tutStepCount = 1;
		}else
		{
			//destroy tut stuffs
			Destroy(tutLabel);
			Destroy(tutParticle);
			Destroy(icecream);
		}
	}

	void SocialPanelScaleUp()
	{
		LeanTween.scale(socialPanel, new Vector3(1.01f, 1.01f, 1.01f), 0.5f).setOnComplete(SocialPanelScaleDown);
	}
	
	void SocialPanelScaleDown()
	{
		LeanTween.scale(socialPanel, new Vector3(0.99f, 0.99f, 0.99f), 0.5f).setOnComplete(SocialPanelScaleUp);
	}

	/// <summary>
	/// The saved "BS" value only ever rises: the current score replaces it only when strictly
	/// higher.
	/// </summary>
	void ShowBestScore()
	{
		int tempBS = PlayerPrefs.GetInt("BS", 0);
		if (tempBS < Singleton<GV>.Instance.currentScore)
		{
			PlayerPrefs.SetInt("BS", Singleton<GV>.Instance.currentScore);
			tempBS  = Singleton<GV>.Instance.currentScore;
		}

		bestScoreLable.text = string.Empty + tempBS;
		bestScore.SetActive(true);
	}

	/// <summary>
	/// Resets the distance to 8 + 4 × (level − 1), for example 12 on level 2, which matches where
	/// prepareNextPlatform places the flag.
	/// </summary>
	void setDistanceLable()
	{
		Singleton<GV>.Instance.currentDistance = 8 + 4 * (Singleton<GV>.Instance.currentLevel - 1);
		updateDistanceLabel();
	}

	/// <summary>
	/// The startingCodeExecuted guard makes this run once per menu visit. It puts physics, size,
	/// counters, platforms and opening content back to the state Start built, and the order
	/// matters: colliders are reset before the platforms move back.
	/// </summary>
	void restartGame()
	{
		if (!Singleton<GV>.Instance.startingCodeExecuted)
		{
			Singleton<GV>.Instance.startingCodeExecuted = true;
			Singleton<GV>.Instance.firstHurdleHasCreated = false;
			Singleton<GV>.Instance.flagHasCreated = false;
			doneWithStair = false;
			doneWithLava = false;
			doneWithPipe = false;

			// Both platforms return to full floors with no lava gaps.
			SetCollider (100f, 100f, 1);
			SetCollider (100f, 100f, 2);

			// Undoes the kinematic freeze applied on game over.
			mario.rigidbody.isKinematic = false;
			mario.rigidbody.useGravity = true;
			mario.GetComponent<BoxCollider>().enabled = true;
			Singleton<GV>.Instance.MarioIsReadyForJump = false;
			if (Singleton<GV>.Instance.marioIsBig)
			{
				Singleton<GV>.Instance.marioIsBig = false;
				mario.GetComponent<UISpriteAnimation>().namePrefix = "mario";
				LeanTween.scale(mario, new Vector3(1f, 1f, 1f), 0.01f);
			}

			Singleton<GV>.Instance.currentLevel = 1;
			updateLevelLabel();
			Singleton<GV>.Instance.currentScore = 0;
			updateScoreLabel();
			Singleton<GV>.Instance.currentDistance = 8;
			updateDistanceLabel();
			
			Singleton<GV>.Instance.levelUpInProgress = false;
			Singleton<GV>.Instance.gameOverInProgress = false;
			
			Singleton<GV>.Instance.marioWasUp = true;
			Singleton<GV>.Instance.showFlash = false;
			Singleton<GV>.Instance.completedPlatforms = 2;
			
			// Swapping first keeps the transform that starts on the left as BG1 before both x
			// positions are restored. The +3.3 layout then matches the parity rule in
			// prepareNextPlatform.
			if(_bgTransform.position.x > _bgNextTran.position.x)
			{
				temp = _bgTransform.position;
				_bgTransform.position = _bgNextTran.position;
				_bgNextTran.position = temp;
			}

			Singleton<GV>.Instance.doneWithCake = false;
			Singleton<GV>.Instance.cakeIsReadyToMove = false;

			Singleton<GV>.Instance.sponningInProgress = false;
			
			temp = _bgTransform.position;
			temp.x = BG1_OriginalPossition;
			_bgTransform.position = temp;
			
			temp = _bgNextTran.position;
			temp.x = BGNext_OriginalPossition;
			_bgNextTran.position = temp;
			
			// Rebuilds the opening content under BGNext, named "2" as in Start.
			go = Instantiate(FirstScene, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
			go.name = "2";
			go.transform.parent = _bgNextTran;
			go.transform.localScale = new Vector3(1f, 1f, 1f);

			temp = _marioTrans.rotation.eulerAngles;
            temp.y = 0.0f;
            _marioTrans.rotation = Quaternion.Euler(temp);

            Singleton<GV>.Instance.dontShort = false;
		}
	}

	void updateScoreLabel()
	{
		scoreHeader.transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty + Singleton<GV>.Instance.currentScore;
	}

	void updateLevelLabel()
	{
		levelHeader.transform.FindChild("Label").GetComponent<UILabel>().text = "Level : " + Singleton<GV>.Instance.currentLevel;
	}

	/// <summary>
	/// When the distance drops to two below the level's starting distance, GV.firstHurdleHasCreated
	/// is set. On level 1 that is distance 6.
	/// </summary>
	void updateDistanceLabel()
	{
		// This local temp hides the Vector3 field of the same name inside this method.
		float temp = 8 + 4 * (Singleton<GV>.Instance.currentLevel - 1);
		temp = temp - 2;
		if (Singleton<GV>.Instance.currentDistance == temp)
		{
			Singleton<GV>.Instance.firstHurdleHasCreated = true;
		}
		distanceHeader.transform.FindChild("Label").GetComponent<UILabel>().text = "Dist : " + Singleton<GV>.Instance.currentDistance;
	}

	/// <summary>
	/// Levels 2–5 each set a fixed cloud sprite. Above 5, Random.Range(1, 6) picks one of five
	/// sprites, each with a 1/5 chance. Level 1 keeps the sprite that AnimateButtons sets.
	/// </summary>
	void SetNewEnvironmentAccordingToNewLevel()
	{
		if (Singleton<GV>.Instance.currentLevel == 2)
		{
			Cloud1.GetComponent<UISprite>().spriteName = "Clouds9";
			Cloud2.GetComponent<UISprite>().spriteName = "Clouds9";
		}else if (Singleton<GV>.Instance.currentLevel == 3)
		{
			Cloud1.GetComponent<UISprite>().spriteName = "Clouds3";
			Cloud2.GetComponent<UISprite>().spriteName = "Clouds3";
		}else if (Singleton<GV>.Instance.currentLevel == 4)
		{
			Cloud1.GetComponent<UISprite>().spriteName = "Clouds5";
			Cloud2.GetComponent<UISprite>().spriteName = "Clouds5";
		}else if (Singleton<GV>.Instance.currentLevel == 5)
		{
			Cloud1.GetComponent<UISprite>().spriteName = "Clouds2";
			Cloud2.GetComponent<UISprite>().spriteName = "Clouds2";
		}else if(Singleton<GV>.Instance.currentLevel > 5)
		{
			int temp = Random.Range(1, 6);
			if (temp == 1)
			{
				Cloud1.GetComponent<UISprite>().spriteName = "Clouds";
				Cloud2.GetComponent<UISprite>().spriteName = "Clouds";
			}else if (temp == 2)
			{
				Cloud1.GetComponent<UISprite>().spriteName = "Clouds2";
				Cloud2.GetComponent<UISprite>().spriteName = "Clouds2";
			}else if(temp == 3)
			{
				Cloud1.GetComponent<UISprite>().spriteName = "Clouds3";
				Cloud2.GetComponent<UISprite>().spriteName = "Clouds3";
			}else if(temp == 4)
			{
				Cloud1.GetComponent<UISprite>().spriteName = "Clouds5";
				Cloud2.GetComponent<UISprite>().spriteName = "Clouds5";
			}else
			{
				Cloud1.GetComponent<UISprite>().spriteName = "Clouds9";
				Cloud2.GetComponent<UISprite>().spriteName = "Clouds9";
			}
		}
	}
}
