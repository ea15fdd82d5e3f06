// The start's scenes: builds scene 0 (splash) and scene 1 (game) in code, as the engine would load
// them from the game's scene files, which are not part of the scripts. Art is left blank.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, BuildSplash);
		Engine.RegisterScene(1, BuildGame);
	}

	static void BuildSplash()
	{
		GameObject camera = Make("Main Camera", null, new Vector3(0, 0, -10));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject board = Make("Board", null, Vector3.zero);
		board.transform.localScale = new Vector3(10, 6, 1);
		OffSetManager scroll = board.AddComponent<OffSetManager>();
		scroll._mMyMaterial = board.AddComponent<Renderer>().material;
		scroll._fSpeedX = 0.01f;
		GameObject splash = Make("Splash", null, Vector3.zero);
		splash.AddComponent<test1>().bord1 = board;
		splash.AddComponent<OnlaunchScript>();
		splash.AddComponent<splashmanager>();
	}

	/// <summary>
	/// The goat starts at the origin facing +z; each kind of prop lies on its own heading from there,
	/// as README.md lists.
	/// </summary>
	static void BuildGame()
	{
		InputManager input = Make("InputManager", null, Vector3.zero).AddComponent<InputManager>();
		GameManager game = Make("GameManager", null, Vector3.zero).AddComponent<GameManager>();
		Make("EventManager", null, Vector3.zero).AddComponent<EventManager>();
		ObJectHandler props = Make("ObJectHandler", null, Vector3.zero).AddComponent<ObJectHandler>();
		PopupManger popups = Make("PopupManger", null, Vector3.zero).AddComponent<PopupManger>();
		ParticleManager particles = Make("ParticleManager", null, Vector3.zero).AddComponent<ParticleManager>();
		GameObject audio = Make("AudioManager", null, Vector3.zero);
		audio.AddComponent<AudioSource>();
		AudioManager sounds = audio.AddComponent<AudioManager>();
		Make("GuiManager", null, Vector3.zero).AddComponent<GuiManager>();
		sounds._GoatStartClip = new AudioClip { name = "goatStart" };
		sounds._ObjectiveCompltdClip = new AudioClip { name = "objectiveCompleted" };
		sounds._GoatDiengClip = new AudioClip { name = "goatDying" };
		sounds._GameOverClip = new AudioClip { name = "gameOver" };
		sounds._GoatHittingClip = new AudioClip { name = "goatHitting" };

		// The goat waits, hidden, until a level is chosen; the main camera rides behind it.
		GameObject goat = Animal("Goat", eAnimalType.GOAT, "Take 001", "angry1", "angry2", "death", "ramAttack", "run");
		goat.transform.position = new Vector3(0, 0.5f, 0);
		goat.SetActive(false);
		GameObject mainCamera = Make("Main Camera", goat.transform, new Vector3(0, 1.41f, -3.11f));
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		GameObject frontCamera = Make("Front Camera", goat.transform, new Vector3(0, 1, 4));
		frontCamera.transform.localEulerAngles = new Vector3(0, 180, 0);
		frontCamera.AddComponent<Camera>();
		frontCamera.SetActive(false);
		GameObject joystick = Make("Joystick", null, Vector3.zero);
		joystick.SetActive(false);
		input._AnimalObj = goat.transform;
		input._MainCamera = mainCamera.transform;
		input._RayObject = Make("RayObject", goat.transform, new Vector3(0, 0, 0.5f)).transform;

		game._AnimalObj = goat;
		game._MainCamera = mainCamera;
		game._FrontCamera = frontCamera;
		game._joyesTick = joystick;
		game._WolfPrefab = Engine.MakePrefab(Animal("Wolf", eAnimalType.WOLF, "idleNormal", "runBite", "death", "run"));
		game._NoofPlayerHittedObjective = 7;
		game._ScoreObjective = 5000;
		game._NoOfGoalObjective = 1;
		game._NoOfHitCheerLeaderObjective = 5;
		game._NoOfFindHiddenObjectObjective = 3;
		game._NoOfBecomeWolfHit7CheerLeaderObjective = 7;
		game._NoOfHitPplObjective = 30;
		game._NoOfhitGoatObjective = 2;
		game._NoOfhitVlcObjective = 2;
		game._NoOfHitTyreObjective = 2;
		game._CityScoreObjective = 10000;
		game._Forest = Level("Forest", 40);
		game._City = Level("City", 60);
		game._Stadium = Level("Stadium", 40);

		// Stadium: ball and goal ahead, then one heading every 40 degrees to the right.
		props._Football = new[] { Prop("football", "football", At(0, 5, 0.3f), 0.6f, false, true) };
		props._Football[0].AddComponent<FootballHandler>();
		Box(Make("goalPostCollider", game._Stadium.transform, At(0, 20, 1.5f)), new Vector3(6, 3, 1), true);
		props._Crate = Prop("crate", "crate", At(40, 6, 0.5f), 1, false, false);
		props._CoinCrate = Prop("coinCrate", "coinCrate", At(80, 6, 0.5f), 1, false, false);
		props._Barrel = Prop("barrel", "barrel", At(120, 6, 0.5f), 1, false, false);
		props._hiddenObject = Engine.MakePrefab(Make("hiddenObject", null, At(160, 6, 0.5f)));
		props._CheerLeader = new GameObject[7];
		for (int i = 0; i < props._CheerLeader.Length; i++)
		{
			props._CheerLeader[i] = Engine.MakePrefab(Person("cheerLeader", At(200, 5 + 3 * i, 1)));
		}
		props._StadiumWolf = Prop("wolf", "wolfObject", At(240, 8, 0.5f), 1, true, true);
		for (int i = 0; i < 7; i++)
		{
			Walker(game._Stadium.transform, "player" + i, "player", 280, 6 + 4 * i);
		}
		for (int i = 0; i < 2; i++)
		{
			Walker(game._Stadium.transform, "runner" + i, "RunningPpl", 320, 6 + 4 * i);
		}

		// City: one heading every 60 degrees to the right.
		props._Tyre = new[] { Prop("tyre", "tyre", At(0, 6, 0.5f), 1, false, false), Prop("tyre", "tyre", At(0, 10, 0.5f), 1, false, false) };
		props._Vlc = new[] { Prop("vlc", "vlc", At(60, 7, 0.75f), 1.5f, false, false), Prop("vlc", "vlc", At(60, 12, 0.75f), 1.5f, false, false) };
		props._Ppl = new GameObject[30];
		for (int i = 0; i < props._Ppl.Length; i++)
		{
			props._Ppl[i] = Engine.MakePrefab(Person("ppl", At(120, 4 + 1.5f * i, 1)));
		}
		props._Animal = new[] { Prop("femaleGoat", "animal", At(180, 6, 0.5f), 1, true, false), Prop("femaleGoat", "animal", At(180, 12, 0.5f), 1, true, false) };
		GameObject truck = Engine.MakePrefab(Make("truck", null, At(240, 8, 1)));
		truck.tag = "truck";
		Box(truck, 2 * Vector3.one, true);
		Body(truck, false);
		truck.AddComponent<AnimalHandler>()._eAnimalType = eAnimalType.CAR;
		props._Truck = new[] { truck };
		props._CityWolf = Prop("wolf", "wolfObject", At(300, 8, 0.5f), 1, true, true);

		particles._Camera = mainCamera;
		particles._goalParticle = Particle("GoalParticle");
		particles._CelebrationParticle = Particle("CelebrationParticle");
		particles._ObstacleHittingParticle = Particle("HitParticle");

		// Screens: main, sub screens over it, message pop-ups and score pop-ups.
		game._screenManager = Screens("ScreenManager", "HomeScreen", HomeScreen(), GamePlay(), Buttons<GamePauseScreenItemManger>("GamePause", "1_Resume", "1_Home", "1_Retry"),
			Buttons<GamePauseScreenItemManger>("GameOver", "1_Home", "1_Retry"));
		game._subscreenmanager = Screens("SubScreenManager", "Empty", Buttons<GUIItemsManager>("Empty"), Objectives());
		popups._ScreenManager = game._screenManager;
		popups._PopUpSubScreen = popups._ObjectiveScreen = Screens("PopUpScreenManager", null, PopUp<MsgPopUp>("MsgPopUp", (p, t) => p._TextTodisplay = t),
			PopUp<MsgPopUp>("Instruction", (p, t) => p._TextTodisplay = t), PopUp<ObjectiveScreen>("ObjectiveScreen", (p, t) => p._TextTodisplay = t));
		popups._Scoreincreaser = Screens("ScoreScreenManager", null, PopUp<ScoreInCreasor>("ScoreIncreasor", (p, t) => p._TextTodisplay = t));
	}

	/// <summary>A point on the line at that heading (degrees clockwise from +z) from the start.</summary>
	static Vector3 At(float heading, float distance, float height)
	{
		double r = heading * Math.PI / 180;
		return new Vector3((float)Math.Sin(r) * distance, height, (float)Math.Cos(r) * distance);
	}

	static GameObject Make(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static Rigidbody Body(GameObject go, bool gravity)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = gravity;
		return body;
	}

	static void Clips(GameObject go, params string[] names)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string clip in names)
		{
			animation.AddClip(new AnimationClip { length = clip == "death" ? 1.5f : 1 }, clip);
		}
	}

	static GameObject Animal(string name, eAnimalType type, params string[] clips)
	{
		GameObject go = Make(name, null, Vector3.zero);
		Body(go, true);
		Box(go, new Vector3(1, 1, 1.5f), false);
		Clips(go, clips);
		go.AddComponent<AnimalHandler>()._eAnimalType = type;
		return go;
	}

	/// <summary>A level with its ground and four walls, inactive until chosen.</summary>
	static GameObject Level(string name, float half)
	{
		GameObject level = Make(name, null, Vector3.zero);
		GameObject ground = Make("ground", level.transform, new Vector3(0, -0.5f, 0));
		ground.tag = "ground";
		Box(ground, new Vector3(2 * half, 1, 2 * half), false);
		for (int side = 0; side < 4; side++)
		{
			GameObject wall = Make("wall", level.transform, At(90 * side, half, 2));
			wall.tag = "wall";
			Box(wall, side % 2 == 0 ? new Vector3(2 * half, 4, 1) : new Vector3(1, 4, 2 * half), false);
		}
		level.SetActive(false);
		return level;
	}

	static GameObject Prop(string name, string tag, Vector3 position, float size, bool trigger, bool body)
	{
		GameObject go = Engine.MakePrefab(Make(name, null, position));
		go.tag = tag;
		go.AddComponent<Obstacle>();
		Box(go, size * Vector3.one, trigger);
		if (body)
		{
			Body(go, false);
		}
		return go;
	}

	static GameObject Person(string tag, Vector3 position)
	{
		GameObject go = Make(tag, null, position);
		go.tag = tag;
		go.AddComponent<Obstacle>();
		Box(go, new Vector3(0.8f, 2, 0.8f), false);
		Body(go, false).freezeRotation = true;
		Clips(go, "idle", "run");
		return go;
	}

	/// <summary>A person walking back and forth along two units of the line at that heading.</summary>
	static void Walker(Transform level, string name, string tag, float heading, float distance)
	{
		GameObject go = Person(tag, At(heading, distance, 1));
		go.name = name;
		go.transform.parent = level;
		PlayerMoveMent walk = go.AddComponent<PlayerMoveMent>();
		walk._eAnimationType = eAnimationType.FULL;
		walk._Speed = 60;
		walk._PathObj.Add(Make(name + "Start", level, At(heading, distance - 1, 1)).transform);
		walk._PathObj.Add(Make(name + "End", level, At(heading, distance + 1, 1)).transform);
	}

	static GameObject Particle(string name)
	{
		GameObject go = Engine.MakePrefab(Make(name, null, Vector3.zero));
		go.AddComponent<Renderer>();
		go.AddComponent<AutoDestruct>().time = 1;
		return go;
	}

	static ScreenManager Screens(string name, string first, params GameObject[] screens)
	{
		ScreenManager manager = Make(name, null, Vector3.zero).AddComponent<ScreenManager>();
		manager._Screens = screens;
		manager._FirstScreen = first;
		return manager;
	}

	static GUIItem Button(GameObject screen, string name)
	{
		return Make(name, screen.transform, Vector3.zero).AddComponent<GUIItem>();
	}

	static GameObject Buttons<T>(string name, params string[] buttons) where T : GUIItemsManager
	{
		GameObject screen = Engine.MakePrefab(Make(name, null, Vector3.zero));
		screen.AddComponent<T>();
		foreach (string button in buttons)
		{
			Button(screen, button);
		}
		return screen;
	}

	static GameObject HomeScreen()
	{
		GameObject screen = Buttons<HomeScreenItemManger>("HomeScreen", "1_Forest", "1_City", "1_Stadium");
		screen.GetComponent<HomeScreenItemManger>()._RemoveAdsBtn = Button(screen, "1_RemoveAds");
		return screen;
	}

	static GameObject GamePlay()
	{
		GameObject screen = Buttons<GamePlayScreenItemManger>("GamePlay", "1_Pause", "1_Objective");
		screen.GetComponent<GamePlayScreenItemManger>()._ScoreText = Make("Score", screen.transform, Vector3.zero).AddComponent<GUIText>();
		GameObject health = Make("HealthBar", screen.transform, Vector3.zero);
		health.AddComponent<GUITexture>().texture = new Texture2D(1, 1) { name = "HealthBar" };
		health.AddComponent<ChangeScale>();
		return screen;
	}

	static GameObject Objectives()
	{
		GameObject screen = Buttons<ObjectiveItemManger>("Objectives", "1_Close");
		ObjectiveItemManger objectives = screen.GetComponent<ObjectiveItemManger>();
		objectives._EmptyBox = new Texture2D(1, 1) { name = "EmptyBox" };
		objectives._ChkBox = new Texture2D(1, 1) { name = "ChkBox" };
		objectives._ObjectiveCmpltd = new GUITexture[6];
		for (int i = 0; i < 6; i++)
		{
			objectives._ObjectiveCmpltd[i] = Make("Objective" + i, screen.transform, Vector3.zero).AddComponent<GUITexture>();
			objectives._ObjectiveCmpltd[i].texture = objectives._EmptyBox;
		}
		return screen;
	}

	/// <summary>A pop-up lasts long enough to be read: 1.5 s in, then 1.5 s out.</summary>
	static GameObject PopUp<T>(string name, Action<T, GUIText> setText) where T : GUIItemsManager
	{
		GameObject screen = Engine.MakePrefab(Make(name, null, Vector3.zero));
		T popUp = screen.AddComponent<T>();
		popUp._AnimationTime = 1.5f;
		setText(popUp, Make("Text", screen.transform, Vector3.zero).AddComponent<GUIText>());
		return screen;
	}
}
