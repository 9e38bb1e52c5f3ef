/*
 * Holds game-wide state in one Singleton instance that the other scripts read and write through
 * Singleton<GV>.Instance. Collision scripts set gameOverInProgress, marioIsBig and the
 * produce…Sound request flags. The two buttons write movingDirection. Share and cake scripts use
 * their own gate flags. None of the scripts shown clear the sound flags they set.
 */
using UnityEngine;

public class GV : Singleton<GV>  {	
	
    /// <summary>
    /// Values 1–3 are single obstacle kinds; 4–12 are every ordered pair of those three kinds.
    /// </summary>
    public enum PlatformType
    {
        Nothing = 0,
		Pipe = 1,
        Stair = 2,
		Lava = 3,

		PipePipe = 4,
		PipeStair = 5,
		PipeLava = 6,

        StairStair = 7,
		StairPipe = 8,
		StairLava = 9,

		LavaLava = 10,
		LavaPipe = 11,
		LavaStair = 12
    }
	
	public enum RoboHeight
	{
		Nothing = 0,
		GoingDown = 1,
		DownFlying = 2,
		GoingUp = 3,
		UpFlying = 4
	}
	
	public enum RoboRockHeight
	{
		Nothing = 0,
		GoingDown = 1,
		DownFlying = 2,
		GoingUp = 3,
		UpFlying = 4
	}
	
	public enum BadavaQuantity
	{
		Nothing = 0,
		Single = 1,
		Double = 2
	
	}
	
	public enum BadavaNumber
	{
		BadavaOne = 0,
		BadavaTwo = 1,
		BadavaThree = 2 
	
	}
	
	public bool startingCodeExecuted;
	
	public int currentLevel = 1;
	
	public bool  MarioIsReadyForJump;
	
	public int completedPlatforms = 2;
	

	
	public int currentScore;
	public int currentDistance;
	
	public  BadavaNumber badavaNum;
	
	public bool robotSwipingIsEnabled = true ;
	
	public bool levelUpInProgress;	 
	public bool gameOverInProgress;
	
	public bool showFlash ;
	
	public bool marioWasUp = true;
	
	/// <summary>
	/// Set true by the pickup. A hit by a robot or by fire clears it instead of ending the game.
	/// </summary>
	public bool marioIsBig;
	public bool sponningInProgress;
	
	public RoboHeight roboHeight = RoboHeight.UpFlying ;
	
	public RoboRockHeight roborockHeight = RoboRockHeight.UpFlying;
	
	public float lavaX;
	
	public float secondLavaX;
	
	
	public float firstPossitionX;
	
	public Vector3 flagPossition;
	
	public bool restartButtonPressed ;
	public bool rateButtonPressed;
	public bool updateLabelRequired;
	
	/// <summary>
	/// Set by the first cake release in CakeHandler, so later bumps only move the block.
	/// </summary>
	public bool doneWithCake ;
	
	public bool cakeIsReadyToMove;
	
	public bool produceLavaSound ;
	public bool produceBadavaSound ;
	public bool produceBigingSound ;
	public bool produceReducingSound;
	public bool produceBadavaHittedSound;
	public bool produceBumpedSound;
	public bool produceCoinSound;
	
	public bool pauseBackgroundMusic;
	
	public bool showads ;
	public bool popupInProgress;
	
	
	public Vector3 possitionToInstantiate1;
	public Vector3 possitionToInstantiate2;
	
	/// <summary>
	/// While true, GuardRobotHandler ignores collisions. GuardRobotTop sets it on a top hit and
	/// clears it when the robot's spin tween ends.
	/// </summary>
	public bool dontShort = false;
	public bool firstHurdleHasCreated;
	
	public bool flagHasCreated = false;
	
	/// <summary>
	/// 0 means no direction, 1 is written by the right button, 2 by the left button.
	/// </summary>
	public int movingDirection ;
	
	public int upRoboReplacementCount = 0;
	
	public int tutStepCount;
	
	/// <summary>
	/// SharedPressed clears this on a share click and sets it back five seconds later.
	/// </summary>
	public bool shareButtonIsAllowed;
} 
