// The scenes of shared/GAME.md, built in code with the game's scripts in place of Unity's scene
// files. Skins, textures, fonts and audio clips are blank placeholders.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Each builder runs at the end of the Frame that follows Application.LoadLevel with its
		// name, after the previous scene's root objects that are not kept are destroyed.
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["SelectLevel"] = () => Add<SelectLevel>("SelectLevel").bgTexture = Blank<Texture>("bgTexture");
		Engine.scenes["Loading"] = () => Add<LoadingScript>("Loading").adGameObject = new GameObject("AdPlaceholder");
		Engine.scenes["GamePlayScene"] = GamePlayScene;
		Engine.scenes["GameOverScene"] = () => Add<GameOver>("GameOver").textFont = new Font();
	}
	
	/// <summary>
	/// An asset with only a name. The recorded GUI calls and the audio lines print that name, so
	/// the output shows which texture or clip was used.
	/// </summary>
	static T Blank<T>(string name) where T : Object, new()
	{
		T blank = new T();
		blank.name = name;
		return blank;
	}
	
	// A new object with that script, and a blank skin where the script has one.
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		// The parent is set before the component is added, so Awake already sees it.
		if (parent != null)
			go.transform.parent = parent.transform;
		T script = go.AddComponent<T>();
		// Only a public field named mainSkin gets a skin; scripts without one are left as they
		// are.
		System.Reflection.FieldInfo skin = typeof(T).GetField("mainSkin");
		if (skin != null)
			skin.SetValue(script, new GUISkin());
		return script;
	}
	
	static void MainMenu()
	{
		// These three call DontDestroyOnLoad in Awake, so they outlive the menu for the later
		// scenes.
		Add<SettingsGame>("SettingsGame");
		// The managers' scripts find their AudioSource when they are added.
		Add<AudioSource>("ManagerMusic").gameObject.AddComponent<ManagerMusic>().bgMusic = new[] { Blank<AudioClip>("Track1"), Blank<AudioClip>("Track2") };
		Add<AudioSource>("ManagerSound").gameObject.AddComponent<ManagerSound>().btnClick = Blank<AudioClip>("Click");
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.bgTexture = Blank<Texture>("bgTexture");
		menu.quitText = new GUIStyle { name = "quitText" };
		menu.yesStyle = new GUIStyle { name = "yesStyle" };
		menu.noStyle = new GUIStyle { name = "noStyle" };
	}
	
	static void GamePlayScene()
	{
		// The Garage and its cars come first, so that the car is chosen before anything reads it.
		Garage garage = Add<Garage>("Garage");
		// Car i stands at x = 10i with y 0.5, and all four start inactive.
		garage.cars = new GameObject[4];
		Transform[] carTransforms = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject car = new GameObject("Car0" + (i + 1)) { active = false };
			car.transform.position = new Vector3(i * 10, 0.5f, 0);
			car.AddComponent<Rigidbody>();
			Add<Collider>("PlayerCar0" + (i + 1), car);
			WheelCollider[] wheels = new WheelCollider[4];
			for (int w = 0; w < 4; w++)
			{
				wheels[w] = Add<WheelCollider>("Wheel" + w, car);
				// An even w is the left side and a w below 2 is the front: for the second car, at
				// x 10, wheel 3 goes to (11, 0.5, -1.5). A centre 0.5 up is within the radius plus
				// suspension of 0.6, so GetGroundHit finds ground.
				wheels[w].transform.position = car.transform.position + new Vector3(w % 2 == 0 ? -1 : 1, 0, w < 2 ? 1.5f : -1.5f);
				wheels[w].radius = 0.4f;
				wheels[w].suspensionDistance = 0.2f;
			}
			PlayerCar_Script player = car.AddComponent<PlayerCar_Script>();
			player.wheels = wheels;
			player.mainSkin = new GUISkin();
			player.packageBarTexture = Blank<Texture>("packageBar");
			AntirollCar_Script antiroll = car.AddComponent<AntirollCar_Script>();
			// The anti-roll pair is the two front wheels.
			antiroll.WheelL = wheels[0];
			antiroll.WheelR = wheels[1];
			garage.cars[i] = car;
			carTransforms[i] = car.transform;
		}
		
		CameraSmoothFollow_Script cam = Add<CameraSmoothFollow_Script>("Camera");
		cam.transform.position = new Vector3(0, 5, -10);
		// The transforms are in the same order as garage.cars, so index i is the same car in both.
		cam.targetCars = carTransforms;
		
		GameOverSpotCollection spots = Add<GameOverSpotCollection>("GameOverSpotCollection");
		// Six start colliders and six trigger finish spots, all children of the collection and all
		// inactive at first.
		spots.startingPositionBackColliders = new GameObject[6];
		spots.finishSpots = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			spots.startingPositionBackColliders[i] = Add<Collider>("StartBack" + (i + 1), spots.gameObject).gameObject;
			spots.startingPositionBackColliders[i].active = false;
			spots.finishSpots[i] = Add<GameOverSpot>("FinishSpot" + (i + 1), spots.gameObject).gameObject;
			spots.finishSpots[i].AddComponent<Collider>().isTrigger = true;
			spots.finishSpots[i].active = false;
		}
		
		PackageControl_Script packageHolder = Add<PackageControl_Script>("PackageHolder");
		packageHolder.packages = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// Seven packages, all inactive children of the holder.
			packageHolder.packages[i] = new GameObject("Package" + (i + 1)) { active = false };
			packageHolder.packages[i].transform.parent = packageHolder.transform;
		}
		
		Add<Collider>("Terrain");
		// PlayerCar_Script counts a collision only with an object tagged Hurdle.
		Add<Collider>("Hurdle").gameObject.tag = "Hurdle";
		Add<Timer_Script>("Timer").gameObject.tag = "Timer";
		GameStart_Script gameStart = Add<GameStart_Script>("GameStart");
		gameStart.bgInstructions = Blank<Texture>("bgInstructions");
		gameStart.textFont = new Font();
		Add<PauseController_Script>("PauseController").bgPause = Blank<Texture>("bgPause");
		Add<GameFinish_Script>("GameFinish").gameObject.AddComponent<Collider>().isTrigger = true;
		
		// Each pedal points at a GUITexture on an object of its own, in the bottom corners.
		PCRace race = Add<PCRace>("PCRace");
		// On the 1280-wide screen the race pedal covers x 1100 to 1220, the brake 950 to 1070 and
		// reverse 40 to 160, all at y 40 to 160.
		race.texRace = Pedal("RacePedal", 1100);
		race.texRc = Images("race");
		PCBrakes brakes = Add<PCBrakes>("PCBrakes");
		brakes.texBrake = Pedal("BrakePedal", 950);
		brakes.texB = Images("brake");
		PCReverse reverse = Add<PCReverse>("PCReverse");
		reverse.texReverse = Pedal("ReversePedal", 40);
		reverse.texRv = Images("reverse");
	}
	
	static GUITexture Pedal(string name, float x)
	{
		GUITexture pedal = Add<GUITexture>(name);
		pedal.pixelInset = new Rect(x, 40, 120, 120);
		return pedal;
	}
	
	// The released image first, then the pressed one.
	static Texture2D[] Images(string name)
	{
		return new[] { Blank<Texture2D>(name), Blank<Texture2D>(name + "Pressed") };
	}
}
