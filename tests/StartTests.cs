/*
 * xUnit facts drive the game through scripted string commands passed to Do, then check scene
 * names, object positions, label text, game state fields and saved PlayerPrefs. Each test begins
 * with one call to Boot, Menu or Playing before any command, so its checks are measured from that
 * starting point. Waits and inputs run in the order listed, and each assertion depends on the game
 * time elapsed up to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>Splash, opening, play and restart, tutorial, move and scroll, jumps.</summary>
public class StartTests
{
	[Fact]
	public void SplashLoadsGamePlayAfterEightTenths()
	{
		Boot();
		// At 0.75 seconds the loaded level is still newScene, and at 0.85 it is gamePlay, so the
		// switch falls between those two times.
		Do("wait 0.75");
		Assert.Equal("newScene", Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal("gamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void MarioHopsInAndLandsThenTheMenuSlidesIn()
	{
		Boot();
		Do("wait 1");
		// After one second y is still above -0.43, the top of the landing range checked after four
		// seconds in total.
		Assert.True(mario.position.y > -0.43f);
		Do("wait 3");
		Assert.InRange(mario.position.y, -0.55f, -0.43f);
		Assert.InRange(mario.position.x, -1.6f, -0.26f);
		// For floats, the third argument of Assert.Equal is the number of decimal places both
		// values are rounded to before they are compared.
		Assert.Equal(0f, Find("Button_Play").position.x, 2);
		Assert.Equal(0f, Find("Button_Rate").position.x, 2);
		Assert.Equal("Level : 1", Label("Level"));
		Assert.Equal("Dist : 8", Label("Distance"));
	}

	[Fact]
	public void PlayHidesTheMenuAndAfterAGameOverStartsAgainAtLevelOne()
	{
		Boot();
		Do("wait 4", "click Button_Play", "wait 1.5");
		Assert.Equal(-2.4f, Find("Button_Play").position.x, 2);
		Assert.Equal(1.3f, Find("Score").position.x, 2);
		Assert.Equal(514f, Find("Button_Right").localPosition.x, 1);

		// The first play goes through the tutorial, then a coin from the question block and a guard robot's hit.
		Do("click Tutorial_Label", "right", "wait 4", "release", "click Tutorial_Label", "tap", "wait 1", "click Tutorial_Label", "tap", "tap", "wait 1", "click Tutorial_Label");
		Assert.Equal(0, gv.tutStepCount);
		// Only the first QuestionHandler found is used; after the next tap and wait, the score is
		// 1.
		Put(All<QuestionHandler>().First().transform.position.x, -0.5f);
		Do("tap", "wait 1.5");
		Assert.Equal(1, gv.currentScore);
		GameOver();
		Assert.True(gv.gameOverInProgress);
		Assert.Equal(0f, Find("Button_Play").position.x, 2);
		// The saved "BS" value is 1, the score this run reached before the game over.
		Assert.Equal(1, PlayerPrefs.GetInt("BS", 0));

		Do("click Button_Play", "wait 3");
		Assert.False(gv.gameOverInProgress);
		Assert.Equal(1, gv.currentLevel);
		Assert.Equal(0, gv.currentScore);
		Assert.Equal(8, gv.currentDistance);
		Assert.Equal("0", Label("Score"));
		Assert.False(mario.GetComponent<Rigidbody>().isKinematic);
		Assert.True(mario.GetComponent<BoxCollider>().enabled);
		Assert.InRange(mario.position.y, -0.55f, -0.45f);
		Assert.Equal(0f, Find("BG1").position.x, 2);
		Assert.Single(All<GuardRobotHandler>());

		// The tutorial's label is gone: this second play has none, and walks on.
		Assert.Equal(0, gv.tutStepCount);
		// tutCount is 1 after the first Button_Play click in the tutorial test and 2 here after
		// the second.
		Assert.Equal(2, PlayerPrefs.GetInt("tutCount", 0));
		Do("right", "wait 6");
		// Distance starts at 8 and falls to 7 once Mario walks right long enough.
		Assert.Equal(7, gv.currentDistance);
	}

	[Fact]
	public void TutorialWalksThroughItsStepsOnTheFirstFourPlays()
	{
		Menu();
		Do("click Button_Play", "wait 1.5");
		Assert.Equal(1, gv.tutStepCount);
		Assert.Equal(1, PlayerPrefs.GetInt("tutCount", 0));
		Do("tap", "wait 1");
		Assert.InRange(mario.position.y, -0.55f, -0.45f);

		Do("click Tutorial_Label", "right", "wait 4", "release");
		// The step counter goes from 1 to 5 across one label click, a held right press and its
		// release.
		Assert.Equal(5, gv.tutStepCount);
		Assert.Null(GameObject.Find("icecream"));
		Assert.Equal("Tap anywhere on screen for small jump", Find("Tutorial_Label").FindChild("Label").GetComponent<UILabel>().text);
		Do("click Tutorial_Label", "tap");
		Assert.Equal(7, gv.tutStepCount);
		Do("wait 1", "click Tutorial_Label", "tap", "tap");
		Assert.Equal(9, gv.tutStepCount);
		Do("wait 1", "click Tutorial_Label", "wait 0.1");
		Assert.Equal(0, gv.tutStepCount);
		Assert.Null(GameObject.Find("Tutorial_Label"));
	}

	[Fact]
	public void FifthPlayHasNoTutorial()
	{
		Playing();
		Assert.Equal(0, gv.tutStepCount);
		Assert.Null(GameObject.Find("Tutorial_Label"));
		Assert.Equal(4, PlayerPrefs.GetInt("tutCount", 0));
	}

	[Fact]
	public void ButtonsAndTiltWalkMarioAndTheWorldScrollsAndWraps()
	{
		Playing();
		float start = mario.position.x;
		Do("tilt -0.5", "wait 0.5");
		// Half a second of tilt -0.5 moves him about 0.4 to the left, and tilt 0 then holds x
		// still.
		Assert.Equal(start - 0.4f, mario.position.x, 1);
		Do("tilt 0", "wait 0.5");
		Assert.Equal(start - 0.4f, mario.position.x, 1);

		// Right walks him to -0.26, then the world scrolls.
		Do("right", "wait 3");
		Assert.InRange(mario.position.x, -0.3f, -0.25f);
		Assert.True(Find("BG1").position.x < -1.5f);
		Do("wait 2.2");
		Assert.Equal(7, gv.currentDistance);
		Assert.Equal(10, gv.currentScore);
		Assert.Equal("Dist : 7", Label("Distance"));
		Assert.InRange(Find("BG1").position.x, 2f, 3.3f);
		Assert.All(All<badavaHandler>(), badava => Assert.Equal("3", badava.name));
		// Assert.All passes on an empty set, so this check keeps the name check above from passing
		// with no objects at all.
		Assert.NotEmpty(All<badavaHandler>());
	}

	[Fact]
	public void TapIsASmallJumpTwoTapsALongOneFromTheGroundOnly()
	{
		Playing();
		Do("tap");
		// One tap gives 3.6 - 9.81 / 60, about 3.44; the tap at 0.6 seconds comes in the air, and
		// velocity stays negative.
		Assert.Equal(3.6f - 9.81f / 60f, mario.GetComponent<Rigidbody>().velocity.y, 2);
		Do("wait 0.6", "tap");
		Assert.True(mario.GetComponent<Rigidbody>().velocity.y < 0f);
		Do("wait 1", "tap", "tap");
		// Two taps from the ground give 3.8 - 9.81 / 60, about 3.64, and print the longJump sound.
		Assert.Equal(3.8f - 9.81f / 60f, mario.GetComponent<Rigidbody>().velocity.y, 2);
		Assert.Contains("sound: longJump", Printed());
	}
}
