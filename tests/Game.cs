using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start as a player would, and reads what the game printed.</summary>
public static class Game
{
	static StringWriter output;

	/// <summary>A new run of the start, on the splash.</summary>
	public static void Boot()
	{
		output = new StringWriter();
		Console.SetOut(output);
		UnityEngine.Random.seed = 1;
		Program.Start();
	}

	/// <summary>A new run: the splash, then gamePlay with Mario landed and the menu in.</summary>
	public static void Menu(int tutCount = 0)
	{
		Boot();
		PlayerPrefs.SetInt("tutCount", tutCount);
		Do("wait 4");
	}

	/// <summary>From the menu, a play with the tutorial already done.</summary>
	public static void Playing()
	{
		Menu(4);
		Do("click Button_Play", "wait 1.5");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	/// <summary>What the game printed since the last call.</summary>
	public static string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	public static GV gv { get { return GV.Instance; } }

	public static Transform Find(string name) { return GameObject.Find(name).transform; }

	public static Transform mario { get { return Find("Sprite_Mario"); } }

	public static T[] All<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

	public static string Label(string header) { return Find(header).FindChild("Label").GetComponent<UILabel>().text; }

	/// <summary>Mario walks into the guard robot of the first screens, and the menu comes back.</summary>
	public static void GameOver()
	{
		Transform guard = All<GuardRobotHandler>().First().transform;
		for (int hits = 0; hits < 3 && !gv.gameOverInProgress; hits++)
		{
			Put(guard.position.x - 0.6f, -0.5f);
			Do("wait 0.05");
			Put(guard.position.x - 0.12f, guard.position.y);
			Do("wait 0.5");
		}
		Do("wait 5.5");
	}

	/// <summary>
	/// As if Mario had walked on until the left platform wraps: the world is moved up to that point, then he
	/// walks the last frames, high above the floor's hazards.
	/// </summary>
	public static void Wrap()
	{
		Transform bg1 = Find("BG1"), bgNext = Find("BGNext");
		float shift = -3.33f - System.Math.Min(bg1.position.x, bgNext.position.x);
		bg1.position = bg1.position + new Vector3(shift, 0f, 0f);
		bgNext.position = bgNext.position + new Vector3(shift, 0f, 0f);
		Put(-0.25f, 0.9f);
		Do("right", "wait 0.05", "release", "wait 0.05");
	}

	/// <summary>Puts Mario at that point of the world, at rest.</summary>
	public static void Put(float x, float y)
	{
		mario.position = new Vector3(x, y, 0f);
		mario.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
