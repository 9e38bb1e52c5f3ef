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

	static void Restart()
	{
		GameOver();
		Do("click Button_Play", "wait 1.5");
	}
}
