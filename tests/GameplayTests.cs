/*
 * These tests cover in-play mechanics: blocks and coins, cakes, robots, hazards, the flag and
 * level-up, game over and the menu scenery. Each test starts a run, places Mario with Put,
 * advances time with wait commands and then reads GV state, transforms, sprite names and printed
 * sounds. Wrap shifts the platforms so the next one arrives without walking there. Loops that
 * search for a hazard or coin are capped at a fixed number of wraps or runs, because the content
 * comes randomly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>Coins and blocks, power-ups, hazards, robots, flag, game over, FPS, scenery.</summary>
public class GameplayTests
{
	[Fact]
	public void CoinsAddTheLevelAndBlocksBump()
	{
		Playing();
		Transform question = All<QuestionHandler>().Single().transform;
		Put(0.6f, -0.5f);
		// Tapping from x 0.6 turns the question block to "simple" within 0.5 s. Its coin adds to
		// the score only after one more second.
		Do("tap", "wait 0.5");
		Assert.Equal("simple", question.GetComponent<UISprite>().spriteName);
		Assert.Equal(0, gv.currentScore);
		Do("wait 1");
		Assert.Equal(1, gv.currentScore);
		Assert.Equal("1", Label("Score"));
		// After the bump, the block settles back to y 0.25, checked to three decimals.
		Assert.Equal(0.25f, question.position.y, 3);
		Assert.Empty(All<coinHandler1>());

		Transform brick = All<BrickHandler>().First().transform;
		Put(brick.position.x - 0.05f, -0.5f);
		Printed();
		Do("tap", "wait 0.3");
		Assert.Contains("sound: bumped", Printed());
		// Mid-bump the brick sits above 0.25. One second later it is back at 0.25.
		Assert.True(brick.position.y > 0.25f);
		Do("wait 1");
		Assert.Equal(0.25f, brick.position.y, 3);

		// Coins come on about two odd platforms in three: a new run where a level's platforms had none.
		for (int run = 0; run < 3 && All<coinHandler>().Length == 0; run++)
		{
			// A new run starts only when a whole run of six wraps found no coin, giving at most
			// three runs of six wraps each.
			if (run > 0)
				Playing();
			for (int i = 0; i < 6 && All<coinHandler>().Length == 0; i++)
				Wrap();
		}
		coinHandler coin = All<coinHandler>().First();
		int score = gv.currentScore;
		Put(coin.transform.position.x, coin.transform.position.y);
		Printed();
		// Putting Mario on the coin and waiting 0.1 s is enough to collect it and raise the score
		// by one.
		Do("wait 0.1");
		Assert.Equal(score + 1, gv.currentScore);
		Assert.Contains("sound: coinPick", Printed());
	}

	[Fact]
	public void TheCakesMakeMarioBig()
	{
		Playing();
		Transform cake = All<cakeMovement>().Single().transform;
		Put(1f, -0.5f);
		// A tap from x 1 releases the cake, which is ready to move after 1.2 s.
		Do("tap", "wait 1.2");
		Assert.True(gv.cakeIsReadyToMove);
		float x = cake.position.x;
		Do("wait 0.3");
		Assert.True(cake.position.x < x);
		// The cake slides left with gravity off, at y 0.35.
		Assert.False(cake.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(0.35f, cake.position.y, 2);
		Put(cake.position.x - 0.1f, cake.position.y);
		Do("wait 0.5");
		Assert.True(gv.marioIsBig);
		Assert.Equal(1.5f, mario.localScale.x, 2);
		Assert.Empty(All<cakeMovement>());

		// This ends the run and starts a new play, where the power-up is a CakeHandler2 that is
		// met by walking into it.
		Restart();
		Transform growth = All<CakeHandler2>().Single().transform;
		Printed();
		Put(growth.position.x - 0.05f, -0.5f);
		Do("wait 0.5");
		Assert.True(gv.marioIsBig);
		Assert.Equal(1.5f, mario.localScale.x, 2);
		Assert.Contains("sound: powerUp", Printed());
	}

	[Fact]
	public void TheGuardRobotShrinksABigMarioAndKillsASmallOne()
	{
		Playing();
		Transform growth = All<CakeHandler2>().Single().transform;
		Put(growth.position.x - 0.05f, -0.5f);
		Do("wait 0.5");
		Transform guard = All<GuardRobotHandler>().Single().transform;
		Printed();
		Assert.True(gv.marioIsBig);
		// Touching the guard from 0.13 to its left shrinks a big Mario without a game over.
		Put(guard.position.x - 0.13f, guard.position.y);
		Do("wait 0.02");
		string printed = Printed();
		Assert.False(gv.gameOverInProgress, printed);
		Assert.False(gv.marioIsBig);
		Assert.Contains("sound: sizeReduce", printed);
		// Mario is moved 0.6 clear of the guard so the shrink can finish, back to scale 1.
		Put(guard.position.x - 0.6f, -0.5f);
		Do("wait 0.5");
		Assert.Equal(1f, mario.localScale.x, 2);

		// A second touch on the now-small Mario starts a game over.
		Put(guard.position.x - 0.12f, guard.position.y);
		Do("wait 0.1");
		Assert.True(gv.gameOverInProgress);
		Assert.Contains("sound: lifeLost", Printed());
		// Mario is held kinematic at first, then falls with his collider off, so he drops through
		// the floor.
		Assert.True(mario.GetComponent<Rigidbody>().isKinematic);
		Do("wait 0.5");
		Assert.False(mario.GetComponent<Rigidbody>().isKinematic);
		Assert.False(mario.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void StompsPressABadavaAndSpinTheGuardRobotAway()
	{
		Playing();
		Transform guard = All<GuardRobotHandler>().Single().transform;
		// Landing 0.35 above the guard counts as a stomp. The guard shows "GuardRobot1", then is
		// removed within another 0.7 s, with no game over.
		Put(guard.position.x, guard.position.y + 0.35f);
		Do("wait 0.3");
		Assert.Equal("GuardRobot1", guard.GetComponent<UISprite>().spriteName);
		Do("wait 0.7");
		Assert.Empty(All<GuardRobotHandler>());
		Assert.False(gv.dontShort);
		Assert.False(gv.gameOverInProgress);

		Wrap();
		Do("wait 1");
		badavaHandler badava = All<badavaHandler>().Single();
		Transform body = badava.transform;
		// The badava stands on the floor, its y between -0.56 and -0.5.
		Assert.InRange(body.position.y, -0.56f, -0.5f);
		Put(body.position.x, body.position.y + 0.4f);
		Do("wait 0.3");
		Assert.Equal("badavaPressed", badava.GetComponent<UISprite>().spriteName);
		// A pressed badava is drawn with a y scale of 3 and disappears 0.6 s later.
		Assert.Equal(3f, body.localScale.y);
		Assert.False(gv.gameOverInProgress);
		Do("wait 0.6");
		Assert.Empty(All<badavaHandler>());
	}

	[Fact]
	public void ABadavaShrinksABigMarioWhoThenHasTwoSecondsBeforeItKills()
	{
		Playing();
		Transform growth = All<CakeHandler2>().Single().transform;
		Put(growth.position.x - 0.05f, -0.5f);
		Do("wait 0.5");
		Wrap();
		Do("wait 1");
		// The last of the group, met from behind as it walks away to the left.
		Transform badava = All<badavaHandler>().OrderBy(b => b.transform.position.x).Last().transform;
		Printed();
		// It walks left, so contact from 0.16 on its right meets it from behind. Mario is moved
		// away right after the 0.02 s touch.
		Put(badava.position.x + 0.16f, badava.position.y);
		Do("wait 0.02");
		Put(badava.position.x + 0.6f, -0.5f);
		Assert.False(gv.marioIsBig);
		Assert.Contains("sound: sizeReduce", Printed());

		Do("wait 0.5");
		// A touch 0.5 s after the shrink does no harm. One 1.62 s later, more than two seconds
		// after the shrink, kills.
		Put(badava.position.x + 0.13f, badava.position.y);
		Do("wait 0.02");
		Put(badava.position.x + 0.6f, -0.5f);
		Assert.False(gv.gameOverInProgress);
		Do("wait 1.6");
		Put(badava.position.x + 0.13f, badava.position.y);
		Do("wait 0.02");
		Assert.True(gv.gameOverInProgress);
		Assert.Contains("sound: lifeLost", Printed());
	}

	[Fact]
	public void LavaItsFireballAndThePipeFlowerKill()
	{
		// Each hazard gets a fresh run, searched for over up to six wraps. The hazard type's name
		// is the failure message.
		foreach (System.Type hazard in new[] { typeof(lavaHandler), typeof(lavaFireballHandler), typeof(pipeFlowerHandler) })
		{
			Playing();
			for (int i = 0; i < 6 && UnityEngine.Object.FindObjectsOfType(hazard).Length == 0; i++)
				Wrap();
			Transform target = ((Component)UnityEngine.Object.FindObjectsOfType(hazard).First()).transform;
			Do("wait 0.1");
			Put(target.position.x, target.position.y);
			Do("wait 0.1");
			Assert.True(gv.gameOverInProgress, hazard.Name);
		}
	}

	[Fact]
	public void MarioFallsThroughALavaGapIntoTheLava()
	{
		Playing();
		for (int i = 0; i < 6 && All<lavaHandler>().Length == 0; i++)
			Wrap();
		Transform lava = All<lavaHandler>().First().transform;
		Do("wait 0.1");
		// At 0.6 left of the lava, Mario stands on the floor at about y -0.5. Over the lava he
		// falls in.
		Put(lava.position.x - 0.6f, -0.5f);
		Do("wait 0.2");
		Assert.InRange(mario.position.y, -0.51f, -0.49f);
		Put(lava.position.x, -0.5f);
		Do("wait 0.3");
		Assert.True(gv.gameOverInProgress);
	}

	[Fact]
	public void FiremanAndDropperComeDownAfterTheFirstHurdleFireAndGoUpSwappedAtAGameOver()
	{
		ToTheFirstHurdle();
		Assert.Equal(GV.RoboHeight.GoingDown, gv.roboHeight);
		Put(-0.3f, -0.5f);
		Do("wait 4");
		Assert.Equal(GV.RoboHeight.DownFlying, gv.roboHeight);
		Assert.InRange(Find("Sprite_Fireman").localPosition.y, 240f, 300f);
		Assert.True(Find("Sprite_Fireman").localPosition.x > 0f);

		// This waits up to 600 steps of 0.02 s, which is 12 s, for the fire or drop to end the
		// game.
		for (int i = 0; i < 600 && !gv.gameOverInProgress; i++)
			Do("wait 0.02");
		Assert.NotEmpty(All<rocketFireHandler>());
		Assert.Single(All<dropFire>());
		Assert.True(gv.gameOverInProgress);
		// The drop lands at Mario's x, checked to one decimal.
		Assert.Equal(mario.position.x, All<dropFire>().Single().transform.position.x, 1);

		// Once UpFlying, the two robots have swapped sides: the dropper is off to the right and
		// the fireman off to the left, high up.
		while (gv.roboHeight != GV.RoboHeight.UpFlying)
			Do("wait 0.02");
		Assert.Equal(1, gv.upRoboReplacementCount);
		Assert.True(Find("Sprite_Dropper").localPosition.x > 500f);
		Assert.True(Find("Sprite_Fireman").localPosition.x < -500f);
		Assert.InRange(Find("Sprite_Fireman").localPosition.y, 500f, 502f);
	}

	[Fact]
	public void FiremansFireKillsASmallMario()
	{
		ToTheFirstHurdle();
		Do("wait 4");
		// This waits up to 8 s, in 0.02 s steps, for the fireman's first fire.
		for (int i = 0; i < 400 && All<rocketFireHandler>().Length == 0; i++)
			Do("wait 0.02");
		Transform fire = All<rocketFireHandler>().First().transform;
		Put(fire.position.x - 0.1f, fire.position.y);
		Do("wait 0.1");
		Assert.True(gv.gameOverInProgress);
	}

	[Fact]
	public void AtTheFlagMarioClimbsAndTheNextLevelComesWithAnInterstitialEverySecondTime()
	{
		Playing();
		for (int level = 1; level <= 2; level++)
		{
			int wraps = 0;
			while (!gv.flagHasCreated)
			{
				Wrap();
				wraps++;
			}
			// The flag appears after 7 wraps on level 1 and after 11 on level 2, each time at
			// distance 1. After the climb the distance is 12, then 16.
			Assert.Equal(7 + 4 * (level - 1), wraps);
			Assert.Equal(1, gv.currentDistance);
			Transform pole = All<flagHandler>().Single().transform;
			Do("wait 0.1");
			Printed();
			// Walking in from 0.11 left of the pole starts the climb. Within 1.5 s Mario is more
			// than 1.1 above the pole's base.
			Put(pole.position.x - 0.11f, -0.5f);
			Do("wait 1.5");
			Assert.True(gv.levelUpInProgress);
			Assert.True(mario.position.y > pole.position.y + 1.1f);
			Do("wait 6");
			Assert.False(gv.levelUpInProgress);
			Assert.Equal(level + 1, gv.currentLevel);
			Assert.Equal(8 + 4 * level, gv.currentDistance);
			Assert.Equal("Dist : " + (8 + 4 * level), Label("Distance"));
			Assert.Equal("Level : " + (level + 1), Label("Level"));
			Assert.Empty(All<flagHandler>());
			string printed = Printed();
			Assert.Contains("sound: stageClear", printed);
			// This counts lines equal to "interstitial shown" after trimming carriage returns. It
			// expects one on level 1 and two on level 2.
			Assert.Equal(level, printed.Split('\n').Count(line => line.Trim() == "interstitial shown"));
		}
		Assert.Equal("Clouds3", Find("Cloud1").GetComponent<UISprite>().spriteName);
		Do("wait 1");
		Assert.InRange(mario.position.y, -0.55f, -0.45f);
	}

	[Fact]
	public void TheRocketComesDownAtTheFlagDropsFiveFiresAndFliesUp()
	{
		Playing();
		while (!gv.flagHasCreated)
			Wrap();
		Do("wait 0.1");
		Transform pole = All<flagHandler>().Single().transform;
		// The platforms are shifted so the pole sits at x 1.3, and Mario starts 1 unit left of it.
		float shift = 1.3f - pole.position.x;
		foreach (Transform platform in new[] { Find("BG1"), Find("BGNext") })
			platform.position = platform.position + new Vector3(shift, 0f, 0f);
		Put(pole.position.x - 1f, -0.5f);
		Do("wait 3");
		Transform rocket = All<rocketHandler>().Single().transform;
		Assert.False(gv.gameOverInProgress);
		Assert.Equal(GV.RoboRockHeight.DownFlying, gv.roborockHeight);
		Assert.InRange(rocket.position.x, pole.position.x - 0.35f, pole.position.x - 0.25f);
		Assert.InRange(rocket.localPosition.y, -130f, -70f);
		Do("wait 10");
		Assert.Equal(5, All<firemanFireHandler>().Length);
		Assert.False(gv.flagHasCreated);
		Assert.NotEqual(GV.RoboRockHeight.DownFlying, gv.roborockHeight);
		Assert.Equal(GV.RoboHeight.UpFlying, gv.roboHeight);
		Assert.False(gv.gameOverInProgress);

		Transform fire = All<firemanFireHandler>().First().transform;
		// The fire's y is advanced by its velocity over one sixtieth of a second, the frame rate
		// the FPS label reads. This way the fire meets Mario within the 0.02 s wait.
		Put(fire.position.x, fire.position.y + fire.GetComponent<Rigidbody>().velocity.y / 60f);
		Do("wait 0.02");
		Assert.True(gv.gameOverInProgress);
	}

	[Fact]
	public void GameOverShowsThePopupThenTheMenuWithTheBestScoreOnlyRaised()
	{
		Playing();
		Put(0.6f, -0.5f);
		Do("tap", "wait 1.5");
		GameOver();
		Assert.Contains("sound: gameOver", Printed());
		// The single coin of this run makes the best score 1.
		Assert.Equal(1, PlayerPrefs.GetInt("BS", 0));
		Assert.True(Find("bestScore").gameObject.activeInHierarchy);
		Assert.Equal("1", Find("bestScore").GetComponent<UILabel>().text);
		Assert.Equal(170f, Find("SocialPanel").localPosition.y, 0);
		Assert.Equal(2.08f, Find("Score").position.x, 2);
		Assert.Equal(700f, Find("Button_Right").localPosition.x, 0);

		Do("click Button_Play", "wait 1.5");
		Assert.Null(GameObject.Find("bestScore"));
		// A second game with no coins leaves "BS" and the label at 1, because the best score is
		// only ever raised.
		GameOver();
		Assert.Equal(1, PlayerPrefs.GetInt("BS", 0));
		Assert.Equal("1", Find("bestScore").GetComponent<UILabel>().text);
	}

	[Fact]
	public void FpsLabelReadsSixtyEachHalfSecond()
	{
		Menu();
		UILabel fps = Find("FPS").GetComponent<UILabel>();
		// The label is blanked so that the text read after 0.5 s must come from a fresh update.
		fps.text = "";
		Do("wait 0.5");
		Assert.Equal("FPS = 60.00", fps.text);
	}

	[Fact]
	public void CloudsDriftAndWrapTheBalloonWandersTheHintHandsLoop()
	{
		Menu();
		Transform cloud1 = Find("Cloud1"), cloud2 = Find("Cloud2"), balloon = Find("Balloon");
		float x = cloud1.position.x;
		Vector3 before = balloon.localPosition;
		Do("wait 1");
		// A cloud drifts 0.02 per second. Once past -3.333 it wraps to 3.3 right of the other
		// cloud.
		Assert.Equal(x - 0.02f, cloud1.position.x, 3);
		Assert.NotEqual(before.x, balloon.localPosition.x);
		cloud1.position = new Vector3(-3.333f, cloud1.position.y, 0f);
		Do("wait 0.05");
		Assert.Equal(cloud2.position.x + 3.3f, cloud1.position.x, 2);

		Transform hand = All<ScoreHand>().Single().transform;
		Do("wait 0.3");
		Assert.InRange(hand.localPosition.x, -300f, -240f);
		for (int i = 0; i < 60 && hand.gameObject.activeInHierarchy; i++)
			Do("wait 0.02");
		Assert.False(hand.gameObject.activeInHierarchy);
		Assert.Equal(-240f, hand.localPosition.x, 1);
		Do("wait 0.45");
		Assert.True(hand.gameObject.activeInHierarchy);
		// Sampled every 0.1 s for 10 s, the balloon stays within x ±576 and y 60 to 310.
		for (int i = 0; i < 100; i++)
		{
			Do("wait 0.1");
			Vector3 at = balloon.localPosition;
			Assert.InRange(at.x, -576f, 576f);
			Assert.InRange(at.y, 60f, 310f);
		}
	}

	/// <summary>Two platforms on, the badavas of the first one stomped on the way, the last first: none walks into him.</summary>
	static void ToTheFirstHurdle()
	{
		Playing();
		Wrap();
		foreach (badavaHandler badava in All<badavaHandler>().OrderByDescending(b => b.transform.position.x))
		{
			// Landing 0.17 above each badava stomps it. The 0.4 s wait lets each one get pressed
			// before the next.
			Put(badava.transform.position.x, badava.transform.position.y + 0.17f);
			Do("wait 0.4");
		}
		Wrap();
	}

	static void Restart()
	{
		// This ends the run through a game over and starts a new play 1.5 s after clicking Play.
		GameOver();
		Do("click Button_Play", "wait 1.5");
	}
}
