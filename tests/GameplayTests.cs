using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>Jobs 7 to 12, 18 and 19: coins and blocks, power-ups, hazards, robots, flag, game over, FPS, scenery.</summary>
public class GameplayTests
{
	[Fact]
	public void CoinsAddTheLevelAndBlocksBump()
	{
		Playing();
		Transform question = All<QuestionHandler>().Single().transform;
		Put(0.6f, -0.5f);
		Do("tap", "wait 0.5");
		Assert.Equal("simple", question.GetComponent<UISprite>().spriteName);
		Assert.Equal(0, gv.currentScore);
		Do("wait 1");
		Assert.Equal(1, gv.currentScore);
		Assert.Equal("1", Label("Score"));
		Assert.Equal(0.25f, question.position.y, 3);
		Assert.Empty(All<coinHandler1>());

		Transform brick = All<BrickHandler>().First().transform;
		Put(brick.position.x - 0.05f, -0.5f);
		Printed();
		Do("tap", "wait 0.3");
		Assert.Contains("sound: bumped", Printed());
		Assert.True(brick.position.y > 0.25f);
		Do("wait 1");
		Assert.Equal(0.25f, brick.position.y, 3);

		for (int i = 0; i < 6 && All<coinHandler>().Length == 0; i++)
			Wrap();
		coinHandler coin = All<coinHandler>().First();
		int score = gv.currentScore;
		Put(coin.transform.position.x, coin.transform.position.y);
		Printed();
		Do("wait 0.1");
		Assert.Equal(score + 1, gv.currentScore);
		Assert.Contains("sound: coinPick", Printed());
	}

	[Fact]
	public void TheCakesMakeMarioBig()
	{
		Playing();
		Put(1f, -0.5f);
		Do("tap", "wait 0.4");
		Put(0.6f, -0.5f);
		Do("wait 4");
		Assert.True(gv.marioIsBig);
		Assert.Equal(1.5f, mario.localScale.x, 2);
		Assert.Empty(All<cakeMovement>());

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
		Put(guard.position.x - 0.13f, guard.position.y);
		Do("wait 0.5");
		Assert.False(gv.gameOverInProgress);
		Assert.False(gv.marioIsBig);
		Assert.Equal(1f, mario.localScale.x, 2);
		Assert.Contains("sound: sizeReduce", Printed());

		Put(guard.position.x - 0.6f, -0.5f);
		Do("wait 0.1");
		Put(guard.position.x - 0.12f, guard.position.y);
		Do("wait 0.1");
		Assert.True(gv.gameOverInProgress);
		Assert.Contains("sound: lifeLost", Printed());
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
		Assert.InRange(body.position.y, -0.56f, -0.5f);
		Put(body.position.x, body.position.y + 0.4f);
		Do("wait 0.3");
		Assert.Equal("badavaPressed", badava.GetComponent<UISprite>().spriteName);
		Assert.Equal(3f, body.localScale.y);
		Assert.False(gv.gameOverInProgress);
		Do("wait 0.6");
		Assert.Empty(All<badavaHandler>());
	}

	[Fact]
	public void LavaItsFireballAndThePipeFlowerKill()
	{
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

		for (int i = 0; i < 600 && !gv.gameOverInProgress; i++)
			Do("wait 0.02");
		Assert.NotEmpty(All<rocketFireHandler>());
		Assert.Single(All<dropFire>());
		Assert.True(gv.gameOverInProgress);
		Assert.Equal(mario.position.x, All<dropFire>().Single().transform.position.x, 1);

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
		for (int i = 0; i < 400 && All<rocketFireHandler>().Length == 0; i++)
			Do("wait 0.02");
		Transform fire = All<rocketFireHandler>().First().transform;
		Put(fire.position.x - 0.1f, fire.position.y);
		Do("wait 0.1");
		Assert.True(gv.gameOverInProgress);
	}

	/// <summary>Two platforms on, the badavas of the first one stomped on the way.</summary>
	static void ToTheFirstHurdle()
	{
		Playing();
		Wrap();
		foreach (badavaHandler badava in All<badavaHandler>())
		{
			Put(badava.transform.position.x, badava.transform.position.y + 0.4f);
			Do("wait 0.4");
		}
		Wrap();
	}

	static void Restart()
	{
		GameOver();
		Do("click Button_Play", "wait 1.5");
	}
}
