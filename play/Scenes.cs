using UnityEngine;

/// <summary>
/// The engine's scenes, built in code: newScene (the splash) and gamePlay, with every public field of the
/// scripts wired. The screen is world x ±1.667, y ±1; the "UI Root" turns NGUI pixels (345.6 to a world
/// unit) into world units, so positions here are pixels, written as world units times Px where that reads
/// better. The floor's top is at y -0.6.
/// </summary>
public static class Scenes
{
	const float Px = 345.6f;

	public static void Register()
	{
		Engine.AddScene("newScene", () => Make("newScene", null, 0f, 0f).AddComponent<newScene>());
		Engine.AddScene("gamePlay", GamePlay);
	}

	static GameObject Make(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		return go;
	}

	static T Add<T>(GameObject go, string spriteName = null) where T : Component
	{
		if (spriteName != null)
			go.AddComponent<UISprite>().spriteName = spriteName;
		return go.AddComponent<T>();
	}

	static BoxCollider Box(GameObject go, float width, float height, bool trigger = false, float centreY = 0f)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1f);
		box.center = new Vector3(0f, centreY, 0f);
		box.isTrigger = trigger;
		return box;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		return source;
	}

	static GameObject Platform(string name, GameObject root)
	{
		GameObject platform = Make(name, root, 0f, -0.8f * Px);
		Add<BoxCollider>(platform, "BG").size = new Vector3(3.32f * Px, 0.4f * Px, 1f);
		foreach (string piece in new[] { "Centre", "Right", "Left" })
			Box(Make(piece, platform, 0f, 0f), 3.32f * Px, 0.4f * Px);
		return platform;
	}

	static GameObject Robot(string name, GameObject root, float x, float y)
	{
		GameObject robot = Make(name, root, x, y);
		Add<UISpriteAnimation>(robot, name);
		Box(robot, 70f, 70f, true);
		return robot;
	}

	/// <summary>A fire: kept out of the scene, copied where its robot fires it, in world units.</summary>
	static GameObject Fire<T>(string name, bool falls) where T : Component
	{
		GameObject fire = Engine.Prefab(name);
		fire.transform.localScale = new Vector3(1f / Px, 1f / Px, 1f / Px);
		Add<T>(fire, "fire");
		Box(fire, 30f, 30f, true);
		if (falls)
			fire.AddComponent<Rigidbody>();
		return fire;
	}

	static void GamePlay()
	{
		GameObject root = Make("UI Root", null, 0f, 0f);
		root.transform.localScale = new Vector3(1f / Px, 1f / Px, 1f / Px);

		GameObject controller = Make("Controller", root, 0f, 0f);
		mainController main = controller.AddComponent<mainController>();
		main.cam = Make("Camera", root, 0f, 0f).AddComponent<Camera>();
		main.soundsEffectPlayer = Sound(controller, "smallJump");
		main.soundsEffectPlayer2 = Sound(controller, "coinPick");
		main.soundsEffectPlayer3 = Sound(controller, "bumped");
		main.backgroundMusicPlayer = Sound(controller, "backgroundMusic");
		main.gameOverSound = Clip("gameOver");
		main.smallJump = Clip("smallJump");
		main.longJump = Clip("longJump");
		main.powerUpSound = Clip("powerUp");
		main.lifeLost = Clip("lifeLost");
		main.sizeReduce = Clip("sizeReduce");
		main.coinPick = Clip("coinPick");
		main.hitBadava = Clip("hitBadava");
		main.bumpedSound = Clip("bumped");

		main.Cloud1 = Make("Cloud1", root, 0f, 0.6f * Px);
		main.Cloud2 = Make("Cloud2", root, 0f, 0.6f * Px);
		Add<UISprite>(main.Cloud1).spriteName = "Clouds";
		Add<UISprite>(main.Cloud2).spriteName = "Clouds";

		// Platforms: the floor is 3.32 wide (a piece's local scale x 1) and 0.4 deep, its top at y -0.6.
		main.BG1 = Platform("BG1", root);
		main.BGNext = Platform("BGNext", root);

		// The first screen, on BG1: a row of blocks over the floor (its top at y 0.3), and on its right end a
		// short pipe where the cake turns back.
		main.BrickStuff = Make("BrickStuff", main.BG1, 0f, 0f);
		foreach (float x in new[] { 0.5f, 0.7f, 0.8f, 0.9f, 1.1f, 1.2f, 1.3f })
		{
			GameObject brick = Make("Brick", main.BrickStuff, x * Px, 1.05f * Px);
			Add<BrickHandler>(brick, "brick");
			Box(brick, 0.1f * Px, 0.1f * Px);
		}
		GameObject question = Make("Question", main.BrickStuff, 0.6f * Px, 1.05f * Px);
		Add<UISpriteAnimation>(question, "question");
		Box(question, 0.1f * Px, 0.1f * Px);
		GameObject coin = Make("Coin", main.BrickStuff, 0.6f * Px, 1.05f * Px);
		Add<coinHandler1>(coin, "coin");
		Box(coin, 0.08f * Px, 0.08f * Px, true);
		coin.AddComponent<Rigidbody>().useGravity = false;
		question.AddComponent<QuestionHandler>().coin = coin;
		GameObject cakeBlock = Make("CakeBlock", main.BrickStuff, 1f * Px, 1.05f * Px);
		Add<UISpriteAnimation>(cakeBlock, "cakeBlock");
		Box(cakeBlock, 0.1f * Px, 0.1f * Px);
		GameObject cake = Make("Cake", main.BrickStuff, 1f * Px, 1.05f * Px);
		Add<cakeMovement>(cake, "cake");
		Box(cake, 0.1f * Px, 0.1f * Px);
		cake.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		cakeBlock.AddComponent<CakeHandler>().cake = cake;
		GameObject pipe = Make("Sprite_Pipe", main.BrickStuff, 1.4f * Px, 1.2f * Px);
		Add<UISprite>(pipe).spriteName = "pipe";
		Box(pipe, 0.1f * Px, 0.2f * Px);

		// The tutorial: the label with its text, the particle, and the ice cream on the floor ahead.
		main.tutLabel = Make("Tutorial_Label", root, 0f, 0.3f * Px);
		Add<tutLabelSpriteHandler>(main.tutLabel, "tutorial");
		Sound(main.tutLabel, "ok");
		main.realLabel = Make("Label", main.tutLabel, 0f, 0f);
		main.realLabel.AddComponent<UILabel>().text = "Tap OK, then walk right to the ice cream";
		main.tutLabel.SetActive(false);
		main.tutParticle = Make("Particle", root, 0f, 0f);
		main.tutParticle.SetActive(false);
		main.icecream = Make("icecream", main.BG1, 0.3f * Px, 0.3f * Px);
		Add<icecream>(main.icecream, "icecream");
		Box(main.icecream, 0.1f * Px, 0.1f * Px, true);
		main.icecream.SetActive(false);

		// Mario starts up-left, off the screen, and hops in.
		main.mario = Make("Sprite_Mario", root, -2.2f * Px, -0.2f * Px);
		Add<UISpriteAnimation>(main.mario, "mario1").namePrefix = "mario";
		main.mario.AddComponent<Rigidbody>();
		Box(main.mario, 50f, 0.2f * Px);
		main.mario.AddComponent<marioHandler>();
		main.HeavyStick = Make("HeavyStick", root, -2.5f * Px, 0.5f * Px);
		main.HeavyStick.AddComponent<Rigidbody>();

		// The menu and the headers, off the screen until they slide in.
		main.playButton = Make("Button_Play", root, -2.4f * Px, 0.1f * Px);
		Add<playButton>(main.playButton, "play");
		Sound(main.playButton, "click");
		main.rateButton = Make("Button_Rate", root, 2.4f * Px, -0.2f * Px);
		Add<rateButton>(main.rateButton, "rate");
		Sound(main.rateButton, "click");
		main.rightDirectionButton = Make("Button_Right", root, 700f, -250f);
		Add<rightButton>(main.rightDirectionButton, "right");
		main.leftDirectionButton = Make("Button_Left", root, -700f, -250f);
		Add<leftButton>(main.leftDirectionButton, "left");
		main.bestScore = Make("bestScore", root, 0f, 0.4f * Px);
		main.bestScoreLable = main.bestScore.AddComponent<UILabel>();
		main.bestScore.SetActive(false);
		main.scoreHeader = Make("Score", root, 2.08f * Px, 0.85f * Px);
		main.distanceHeader = Make("Distance", root, -2.08f * Px, 0.85f * Px);
		main.levelHeader = Make("Level", root, -2.08f * Px, 0.7f * Px);
		foreach (GameObject header in new[] { main.scoreHeader, main.distanceHeader, main.levelHeader })
			Make("Label", header, 0f, 0f).AddComponent<UILabel>();

		// The social panel: below the screen (local y 0) until a game over lifts it to 170.
		main.socialPanel = Make("SocialPanel", Make("Anchor_Bottom", root, 0f, -460f), 0f, 0f);
		GameObject share = Make("Button_Share", main.socialPanel, 0.3f * Px, 0f);
		Add<SharedPressed>(share, "share").shareTexture = new Texture2D { name = "sharePicture" };
		Sound(share, "click");
		GameObject board = Make("Button_Leaderboard", main.socialPanel, -0.3f * Px, 0f);
		LBPressed pressed = Add<LBPressed>(board, "leaderboard");
		pressed.tap = Clip("tap");
		pressed.error = Clip("error");
		board.AddComponent<AudioSource>();
		Add<ScoreHand>(Make("ScoreHand", main.socialPanel, -300f, 60f), "hand");
		Add<shareHand>(Make("shareHand", main.socialPanel, 170f, 60f), "hand");

		// The robots: the fireman and the dropper wait above the screen; the rocket waits for a flag.
		main.firemanRobo = Robot("Sprite_Fireman", root, 1000f, 500f);
		main.dropperRobo = Robot("Sprite_Dropper", root, -688f, 500f);
		firemanHandler fireman = main.firemanRobo.AddComponent<firemanHandler>();
		fireman.rightArm = Make("RightArm", main.firemanRobo, 30f, -240f);
		fireman.leftArm = Make("LeftArm", main.firemanRobo, -30f, -240f);
		fireman.fire = Fire<rocketFireHandler>("FiremanFire", false);
		fireman.DropperObj = main.dropperRobo;
		dropperHandler dropper = main.dropperRobo.AddComponent<dropperHandler>();
		dropper.fireAttached = Make("fireAttached", main.dropperRobo, 0f, -40f);
		dropper.fire = Fire<dropFire>("DropperFire", true);
		dropper.Mar = main.mario;
		dropper.FiremanObj = main.firemanRobo;
		rocketHandler rocket = Robot("Sprite_Rocket", root, 0f, 600f).AddComponent<rocketHandler>();
		rocket.fireAttached = Make("fireAttached", rocket.gameObject, 0f, -40f);
		rocket.fire = Fire<firemanFireHandler>("RocketFire", true);

		Add<baloonHandler>(Make("Balloon", root, 0f, 200f), "balloon");
		GameObject fps = Make("FPS", root, 1.4f * Px, -0.9f * Px);
		fps.AddComponent<FPS>().FPS_Text = fps.AddComponent<UILabel>();
		Make("Ads", root, 0f, 0f).AddComponent<showAds>();
		main.deathScreen = Make("deathScreen", root, 0f, 0f);
		main.deathScreen.SetActive(false);

		Prefabs(main);
	}

	static void Prefabs(mainController main)
	{
		// The first screens: a guard robot over the floor at BGNext, and a growth cake before it.
		main.FirstScene = Engine.Prefab("FirstScene");
		GameObject holder = Make("Holder", main.FirstScene, 0f, -241f);
		GameObject guard = Make("GuardRobot", holder, 1200f, 68f);
		Add<UISpriteAnimation>(guard, "GuardRobot");
		Box(guard, 0.2f * Px, 0.2f * Px);
		guard.AddComponent<GuardRobotHandler>();
		Box(Add<GuardRobotTop>(Make("top", guard, 0f, 50f)).gameObject, 60f, 50f, true);
		GameObject growth = Make("GrowthCake", main.FirstScene, 2.6f * Px, -0.47f * Px);
		Add<CakeHandler2>(growth, "cake");
		Box(growth, 40f, 40f, true);

		main.badava = Engine.Prefab("badava");
		Add<UISpriteAnimation>(main.badava, "badava1");
		main.badava.AddComponent<Rigidbody>();
		Box(main.badava, 40f, 40f);
		main.badava.AddComponent<badavaHandler>();
		// Its top is a strip over the middle of the body: a walk into it meets the body first, a stomp the top.
		Box(Make("top", main.badava, 0f, 25f).AddComponent<badavaTop>().gameObject, 24f, 10f, true);

		// A pipe's top is at its position and it reaches 1 down; a long jump clears the tallest.
		main.pipe = Engine.Prefab("pipe");
		Add<pipeHandler>(main.pipe, "pipe");
		Box(main.pipe, 0.2f * Px, Px, false, -0.5f * Px);
		GameObject flower = Make("flower", main.pipe, 0f, 150f);
		Add<UISpriteAnimation>(flower, "flower");
		flower.AddComponent<pipeFlowerHandler>();
		Box(flower, 40f, 60f, true);

		main.stairs = Engine.Prefab("stairs");
		Add<stairHandler>(main.stairs, "stairs");
		Box(main.stairs, 0.3f * Px, 0.8f * Px, false, -0.1f * Px);

		main.lava = Engine.Prefab("lava");
		Add<lavaHandler>(main.lava, "lava");
		Box(main.lava, 0.5f * Px, 0.3f * Px, true);
		GameObject fireball = Make("fireball", main.lava, 0f, -30f);
		Add<UISpriteAnimation>(fireball, "fireball");
		fireball.AddComponent<lavaFireballHandler>();
		Box(fireball, 40f, 40f, true);

		main.popUp = Engine.Prefab("popUp");
		main.popUp.AddComponent<UISprite>().spriteName = "popUp";

		main.flag = Engine.Prefab("flag");
		GameObject pole = Make("FlagPole", main.flag, 0f, -0.5f * Px);
		flagHandler handler = Add<flagHandler>(pole, "flagPole");
		Box(pole, 0.1f * Px, Px, true);
		handler.popUp = main.popUp;
		handler.flagPoleSound = pole.AddComponent<AudioSource>();
		handler.stageClear = Clip("stageClear");
		handler.flagMove = Clip("flagMove");
		Add<UISprite>(Make("Flag", pole, 0f, 150f)).spriteName = "flag";

		main.coins5 = Coins(5);
		main.coins7 = Coins(7);
		main.coins9 = Coins(9);
	}

	/// <summary>Placed 400 up from a platform's centre by the game; the coins hang at Mario's height.</summary>
	static GameObject Coins(int count)
	{
		GameObject coins = Engine.Prefab("coins" + count);
		for (int i = 0; i < count; i++)
		{
			GameObject coin = Make("coin", coins, i * 50f, -280f);
			Add<coinHandler>(coin, "coin");
			Box(coin, 30f, 30f, true);
		}
		return coins;
	}
}
