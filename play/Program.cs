using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It builds the scenes, loads newScene, then reads one command a line
/// and turns it into the player's touches and the frames that pass, printing the game's state after each.
/// </summary>
public static class Program
{
	static GameObject held;
	static bool quit;

	public static void Main()
	{
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Console.WriteLine(Status());
		}
	}

	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		held = null;
		quit = false;
		Application.quitting -= Quit;
		Application.quitting += Quit;
		Application.LoadLevel("newScene");
		Engine.Frame();
	}

	static void Quit()
	{
		quit = true;
		Console.WriteLine("quit");
	}

	/// <summary>wait S · right · left · release · tilt X · tap · click NAME · back · yes · no</summary>
	public static void Command(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "right":
			case "left":
				Release();
				held = GameObject.Find(words[0] == "right" ? "Button_Right" : "Button_Left");
				held.SendMessage("OnPress", true);
				break;
			case "release":
				Release();
				break;
			case "tilt":
				Engine.tilt = float.Parse(words[1], CultureInfo.InvariantCulture);
				break;
			case "tap":
				GameObject screen = ((mainController)UnityEngine.Object.FindObjectsOfType(typeof(mainController)).First()).gameObject;
				screen.SendMessage("OnPress", true);
				screen.SendMessage("OnPress", false);
				break;
			case "click":
				GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
				if (target == null)
				{
					Console.WriteLine("nothing to click named " + (words.Length > 1 ? words[1] : "?"));
					return;
				}
				target.SendMessage("OnClick", null);
				break;
			case "back":
				Engine.PressKey(KeyCode.Escape);
				break;
			case "yes":
			case "no":
				AndroidDialog dialog = (AndroidDialog)UnityEngine.Object.FindObjectsOfType(typeof(AndroidDialog)).FirstOrDefault();
				if (dialog == null)
				{
					Console.WriteLine("no dialog is open");
					return;
				}
				dialog.Answer(words[0] == "yes" ? AndroidDialogResult.YES : AndroidDialogResult.NO);
				break;
			default:
				Console.WriteLine("unknown command: " + line.Trim());
				return;
		}
		Engine.Frame();
	}

	static void Release()
	{
		if (held != null)
			held.SendMessage("OnPress", false);
		held = null;
	}

	/// <summary>Time, level, distance, score, best score, Mario's position and size, tutorial step, game over / level up.</summary>
	public static string Status()
	{
		if (Application.loadedLevelName != "gamePlay")
			return string.Format(CultureInfo.InvariantCulture, "t={0:F2} {1}", Time.time, Application.loadedLevelName);
		GV gv = GV.Instance;
		Transform mario = GameObject.Find("Sprite_Mario").transform;
		return string.Format(CultureInfo.InvariantCulture,
			"t={0:F2} level={1} dist={2} score={3} best={4} mario=({5:F2}, {6:F2}) size={7:F2} tut={8}{9}{10}",
			Time.time, gv.currentLevel, gv.currentDistance, gv.currentScore, PlayerPrefs.GetInt("BS", 0),
			mario.position.x, mario.position.y, mario.localScale.x, gv.tutStepCount,
			gv.gameOverInProgress ? " game over" : "", gv.levelUpInProgress ? " level up" : "");
	}
}
