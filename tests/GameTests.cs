// One test for each job of shared/GAME.md, then the rules that the jobs rest on. Each test builds
// the scenes with the start program's builders and plays them as a player would.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh instance, so the constructor and Dispose bracket every test. The engine
/// is reset, saves go to a new temporary folder, console output is captured, and the main menu is
/// loaded before the test body runs.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Holds everything written to Console during a test. Tests look in it for lines such as
	/// "Audio: play once Click" or "Ad: ...", and some clear its builder so that only later output
	/// is checked.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// A new temporary directory for each instance serves as the save path, so progress saved by
	/// one test is not seen by the next. Dispose deletes it with everything in it.
	/// </summary>
	readonly string folder = Directory.CreateTempSubdirectory().FullName;

	public GameTests()
	{
		// Reset runs before anything else so that static engine state left by the previous test is
		// gone before the scenes are registered and loaded.
		Engine.Reset();
		Application.persistentDataPath = folder;
		// Both ad networks start as not ready, so most tests expect the StartApp line. The ad test
		// turns them on itself.
		Advertisement.ready = HZInterstitialAd.available = false;
		Console.SetOut(output);
		Scenes.Register();
		Load("MainMenu");
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(folder, true);
	}

	/// <summary>
	/// Runs one Engine.Frame call per count, so n of zero or less runs none.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		// Every scene change in these tests is followed by two frames before anything is checked.
		Frames(2);
	}

	static void Click(string name)
	{
		// The click is given to the engine as a control name. The two frames that follow let the
		// click be read and its result, such as a scene load, happen.
		Engine.click = name;
		Frames(2);
	}

	static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>
	/// Settings change through messages to the SettingsGame object rather than direct calls, so
	/// that object must exist in the loaded scene.
	/// </summary>
	static void Send(string message, int value) { Find("SettingsGame").SendMessage(message, value); }

	/// <summary>
	/// Matches only a recorded GUI call whose whole text equals the argument.
	/// </summary>
	static bool Drew(string text) { return GUI.drawn.Any(d => d.text == text); }

	/// <summary>
	/// Both names must exist in the current scene. The collision carries the transform of the
	/// object named by other.
	/// </summary>
	static void Hit(string target, string other) { Find(target).SendMessage("OnCollisionEnter", new Collision { transform = Find(other).transform }); }

	/// <summary>
	/// The finish trigger receives the terrain's collider. The tests use this to finish a round.
	/// </summary>
	static void ReachFinish() { Find("GameFinish").SendMessage("OnTriggerEnter", Find("Terrain").GetComponent<Collider>()); }

	// A round of a level that the player has unlocked, started.
	static void Play(int level)
	{
		// The level is unlocked and marked as newly unlocked in the stars file before it is
		// chosen. Then the gameplay scene loads and btnStart begins the round.
		Send("SetGameLevelsUnlocked", level);
		ReadWriteFile.NewlyUnlockedLineNumber(level);
		Send("SetGameLevel", level);
		Load("GamePlayScene");
		Click("btnStart");
	}

	static void Hold(params string[] pedals)
	{
		// Each touch lands one pixel right of the pedal's pixelInset x, at height 41. Each call
		// replaces the whole touch array, so any pedal left out counts as released.
		Input.touches = pedals.Select(p => new Touch { position = new Vector2(Find(p).GetComponent<GUITexture>().pixelInset.x + 1, 41) }).ToArray();
	}

	// The start program as a person runs it, with its save folder under home.
	static string Run(string home, string input)
	{
		// Runs example.dll with dotnet from the test output folder, with stdin and stdout
		// redirected so that a command script can be fed in and all printed text read back.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "example.dll") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
		// XDG_DATA_HOME sends the program's saves under home. The persistence test then reads them
		// from the DeliveryCar folder there.
		start.Environment["XDG_DATA_HOME"] = home;
		using (Process run = Process.Start(start))
		{
			run.StandardInput.Write(input);
			// Closing stdin marks the end of the script. Reading all of stdout before WaitForExit
			// keeps the child from blocking on a full output pipe.
			run.StandardInput.Close();
			string printed = run.StandardOutput.ReadToEnd();
			run.WaitForExit();
			return printed;
		}
	}

	[Fact]
	public void MainMenuPlaysTogglesSoundAndQuits()
	{
		AudioSource music = Find("ManagerMusic").GetComponent<AudioSource>();
		Click("toggle");
		Assert.False(SettingsGame.GetIsSound());
		Assert.False(music.isPlaying);
		Click("toggle");
		Assert.True(SettingsGame.GetIsSound());
		Assert.True(music.isPlaying);
		Assert.Contains("Audio: play once Click", output.ToString());

		// One frame is enough to check the Escape key, while clicks wait two.
		Engine.key = KeyCode.Escape;
		Frames(1);
		Assert.True(Drew("YOU WANT TO QUIT?"));
		Click("NO");
		Assert.False(Drew("YES"));
		Engine.key = KeyCode.Escape;
		Frames(1);
		Click("YES");
		Assert.True(Engine.quit);

		Engine.key = KeyCode.Escape;
		Frames(1);
		Click("btnPlayGame");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectPicksUnlockedLevelsOnly()
	{
		Send("SetGameLevelsUnlocked", 2);
		ReadWriteFile.NewlyUnlockedLineNumber(2);
		ReadWriteFile.AddOneToLineNumber(2);
		Load("SelectLevel");
		Assert.True(Drew("1 / 3"));
		Assert.Contains(GUI.drawn, d => d.text == "3" && d.style == "btnLocked");

		Click("3");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Click("2");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(2, SettingsGame.GetGameLevel());
		Assert.Contains("Audio: play once Click", output.ToString());
	}

	[Fact]
	public void LoadingShowsTheAdThenLoadsGameplayAfterOneSecond()
	{
		Load("Loading");
		Assert.True(Find("AdPlaceholder(Clone)"));
		// Counting the two frames from Load, the scene is still Loading after 47 frames (0.94 s at
		// 0.02 s each) and has switched by 57 frames (1.14 s).
		Frames(45);
		Assert.Equal("Loading", Application.loadedLevelName);
		Frames(10);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
	}

	[Fact]
	public void RoundStartResetsTheRoundAndWaitsForStart()
	{
		PlayerCar_Script.packageBarWidth = 100;
		PlayerCar_Script.countHurdleCollision = 3;
		Time.timeScale = 0;
		Send("SetGameOverState", 2);
		Load("GamePlayScene");
		Assert.Equal(500, PlayerCar_Script.packageBarWidth);
		Assert.Equal(25, PlayerCar_Script.countHurdleCollision);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, SettingsGame.GetGameOverState());
		Assert.Equal("Track2", Find("ManagerMusic").GetComponent<AudioSource>().clip.name);
		Assert.True(Drew("DELIVER AT-LEAST HALF PACKAGE AT END POINT IN TIME"));
		Assert.False(Find("RacePedal"));
		Assert.DoesNotContain(GUI.drawn, d => d.style == "btnPause");

		Click("btnStart");
		Assert.True(Find("RacePedal"));
		Assert.Contains(GUI.drawn, d => d.style == "btnPause");
	}

	[Fact]
	public void GarageKeepsOnlyTheCarOfTheLevel()
	{
		Send("SetGameLevel", 12);
		Load("GamePlayScene");
		Assert.Equal(2, SettingsGame.GetSelectedCarNum());
		// Casting to bool uses Unity's existence check, so destroyed cars read as false and only
		// the second of four remains for level 12.
		Assert.Equal(new[] { false, true, false, false }, Find("Garage").GetComponent<Garage>().cars.Select(c => (bool)c));
	}

	[Fact]
	public void CameraIsPlacedForTheLevelAndFollowsTheCarFromBehind()
	{
		Send("SetGameLevel", 26);
		Load("GamePlayScene");
		CameraSmoothFollow_Script cam = Find("Camera").GetComponent<CameraSmoothFollow_Script>();
		// Level 26's camera starts at heading 109 and the first step moves it 6% of the way to 0,
		// about 102.46.
		Assert.Equal(Mathf.LerpAngle(109, 0, 0.06f), cam.currentRotationAngle, 3);

		Frames(500);
		Vector3 car = Find("Car04").transform.position, at = cam.transform.position;
		Assert.Equal(car.x, at.x, 2);
		Assert.Equal(car.z - 10, at.z, 2);
		// After 500 frames the camera is expected level with the car on x, 10 behind it on z and
		// 11 above it.
		Assert.Equal(car.y + 11, at.y, 2);
	}

	[Fact]
	public void FinishSpotAfterFortySecondsOrTheFinishTriggerEndsTheRound()
	{
		Play(8);
		GameOverSpotCollection spots = Find("GameOverSpotCollection").GetComponent<GameOverSpotCollection>();
		// Level 8 keeps only the second finish spot and its back collider out of six.
		Assert.Equal(new[] { false, true, false, false, false, false }, spots.finishSpots.Select(s => (bool)s));
		Assert.Equal(new[] { false, true, false, false, false, false }, spots.startingPositionBackColliders.Select(s => (bool)s));

		Collider car = Find("PlayerCar01").GetComponent<Collider>();
		int frames = 0;
		// The car stays in the spot every frame until the scene changes, and the 2100 cap ends the
		// loop if it never does.
		for (; frames < 2100 && Application.loadedLevelName == "GamePlayScene"; frames++)
		{
			Find("FinishSpot2").SendMessage("OnTriggerStay", car);
			Engine.Frame();
		}
		// 40 s of 0.02 s frames.
		Assert.InRange(frames, 2000, 2002);
		Assert.Equal("GameOverScene", Application.loadedLevelName);

		Play(8);
		// Reaching the finish trigger ends the round at once with state 3.
		ReachFinish();
		Frames(1);
		Assert.Equal("GameOverScene", Application.loadedLevelName);
		Assert.Equal(3, SettingsGame.GetGameOverState());
	}

	[Fact]
	public void TerrainHitCostsPackageOnceAndLosingHalfEndsTheRound()
	{
		Play(9);
		Assert.True(Find("Package2"));
		Assert.False(Find("Package1"));
		Hit("PackageHolder", "Terrain");
		Hit("PackageHolder", "Terrain");
		Frames(1);
		// Two hits in a row draw a bar of 417, so only one loss of 83 from 500 is counted.
		Assert.Contains(GUI.drawn, d => d.text == "packageBar" && d.rect.width == 417);

		// 249 is below half of the full 500 bar, which ends the round with state 1.
		PlayerCar_Script.packageBarWidth = 249;
		Frames(1);
		Assert.Equal("GameOverScene", Application.loadedLevelName);
		Assert.Equal(1, SettingsGame.GetGameOverState());
	}

	[Fact]
	public void PedalsDriveTheWheelsWhileControlsAreEnabled()
	{
		Play(1);
		WheelCollider wheel = Find("Wheel3").GetComponent<WheelCollider>();
		Hold("RacePedal");
		Frames(2);
		Assert.Equal("racePressed", Find("RacePedal").GetComponent<GUITexture>().texture.name);
		Assert.Equal(500, wheel.motorTorque);
		Hold("ReversePedal");
		Frames(2);
		Assert.Equal(-500, wheel.motorTorque);
		Hold("BrakePedal");
		Frames(2);
		Assert.Equal(0, wheel.motorTorque);
		Assert.Equal(1500, wheel.brakeTorque);

		// With controls disabled, holding the race pedal leaves the motor torque at 0.
		Hold("RacePedal");
		PlayerCar_Script.disableControls = true;
		Frames(2);
		Assert.Equal(0, wheel.motorTorque);
	}

	[Fact]
	public void HurdleHitsTakeScorePointsDownToZero()
	{
		Play(1);
		// A terrain hit leaves the 25 points alone. Twenty-six hurdle hits then stop at 0 instead
		// of going to -1.
		Hit("Car01", "Terrain");
		Assert.Equal(25, PlayerCar_Script.countHurdleCollision);
		for (int i = 0; i < 26; i++)
			Hit("Car01", "Hurdle");
		Assert.Equal(0, PlayerCar_Script.countHurdleCollision);
	}

	[Fact]
	public void AntiRollPushesTheCompressedWheelUpButNotAnAirborneOne()
	{
		Load("GamePlayScene");
		Rigidbody body = Find("Car01").GetComponent<Rigidbody>();
		Find("Wheel0").transform.position.y = 0.45f;
		// Clearing the body's recorded force and torque means the next frame's anti-roll push is
		// all that is measured.
		body.addedForce = body.addedTorque = Vector3.zero;
		Frames(1);
		// Travel 0.25 left against 0.5 right: 1250 up on the left wheel and 1250 down on the right.
		Assert.Equal(0, body.addedForce.y, 3);
		Assert.Equal(-2500, body.addedTorque.z, 1);

		// Raising Wheel1 to 5 leaves it off the ground, so the forces no longer cancel and a net
		// 3750 upward remains.
		Find("Wheel1").transform.position.y = 5;
		body.addedForce = Vector3.zero;
		Frames(1);
		Assert.Equal(3750, body.addedForce.y, 1);
	}

	[Fact]
	public void TimerCountsTheLevelsTimeDownAndEndsTheRoundAsTimeOver()
	{
		Send("SetGameLevel", 10);
		Load("GamePlayScene");
		// The limit stays at 265 through 50 frames before btnStart, so the timer waits for the
		// start.
		Frames(50);
		Assert.Equal(265, Timer_Script.timeLimit);

		Click("btnStart");
		Frames(59);
		Assert.Equal(263.8f, Timer_Script.timeLimit, 2);
		// 263 s is 4 min 23 s, shown as 04:23.
		Assert.True(Drew("04:23"));

		// 0.01 s left runs out in one 0.02 s frame, so the round ends with state 2.
		Timer_Script.timeLimit = 0.01f;
		Frames(1);
		Assert.Equal("GameOverScene", Application.loadedLevelName);
		Assert.Equal(2, SettingsGame.GetGameOverState());
	}

	[Fact]
	public void PauseFreezesTheRoundUntilResumeRestartOrMenu()
	{
		Play(1);
		Click("btnPause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayerCar_Script.disableControls);
		// With both networks not ready, the pause ad falls to StartApp.
		Assert.Contains("Ad: StartApp shown", output.ToString());
		Click("btnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(PlayerCar_Script.disableControls);

		Engine.key = KeyCode.Escape;
		Frames(1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayerCar_Script.disableControls);
		// The garage held before btnReplay reads as destroyed afterwards, which shows the scene
		// was reloaded. The bar is back at 500.
		GameObject garage = Find("Garage");
		Click("btnReplay");
		Assert.False(garage);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Assert.Equal(500, PlayerCar_Script.packageBarWidth);

		Click("btnStart");
		Click("btnPause");
		Click("btnMenu");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void RoundEndFreezesTimeAndSavesTheOutcome()
	{
		Play(1);
		Timer_Script.timeLimit = 148;
		Hit("PackageHolder", "Terrain");
		for (int i = 0; i < 5; i++)
			Hit("Car01", "Hurdle");
		ReachFinish();
		Frames(1);
		Assert.Contains("Ad: StartApp shown", output.ToString());
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(3, SettingsGame.GetGameOverState());
		// 148 of 296 seconds used; 41.7 package + 12.5 time + 20 hurdle points.
		Assert.Equal(148, SettingsGame.GetThisLevelTimeRemaining());
		Assert.Equal(74, SettingsGame.GetThisLevelPerformance());
		Assert.Equal(2, SettingsGame.GetThisLevelStars());
		Assert.Equal(2, ReadWriteFile.GetTextOfLineNumber(1));
		Assert.Equal("GameOverScene", Application.loadedLevelName);
	}

	[Fact]
	public void ResultsUnlockTheNextLevelAndOfferMenuReplayAndNext()
	{
		Send("SetGameOverState", 3);
		Send("SetThisLevelPerformance", 82);
		Send("SetThisLevelTimeRemaining", 125);
		Send("SetThisLevelStars", 2);
		Load("GameOverScene");
		Assert.Equal(2, SettingsGame.GetGameLevelsUnlocked());
		Assert.Equal(0, ReadWriteFile.GetTextOfLineNumber(2));
		// 125 s is drawn as 02:05:00. Completing level 1 unlocks level 2 with 0 stars stored for
		// it.
		Assert.True(Drew("COMPLETE") && Drew("82 / 100") && Drew("02:05:00"));
		Assert.Equal(2, GUI.drawn.Count(d => d.style == "btnStar" && d.value));
		Click("btnNext");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Assert.Equal(2, SettingsGame.GetGameLevel());

		// After a lost round the loss message shows and there is no Next button, while Replay and
		// Menu still work.
		Send("SetGameOverState", 1);
		Load("GameOverScene");
		Assert.True(Drew("YOU LOST PACKAGES"));
		Assert.DoesNotContain(GUI.drawn, d => d.style == "btnNext");
		Click("btnReplay");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Load("GameOverScene");
		Click("btnMenu");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ProgressAndSettingsSurviveANewRunOfTheStartProgram()
	{
		// The first run turns sound off, plays level 1 from the level1.txt script and clicks Next.
		string first = Run(folder, "frames 2\nclick toggle\n" + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "level1.txt")) + "click btnNext\nframes 2\n");
		Assert.Contains("Scene: GameOverScene", first);
		Assert.Contains("Label \"COMPLETE\"", first);
		Assert.Contains("Label \"100 / 100\"", first);
		Assert.Equal(3, first.Split('\n').Count(l => l.Contains("btnStar") && l.EndsWith("True")));

		// The second run uses the same home folder and must show sound still off and play no
		// audio. Pointing the save path at the DeliveryCar folder lets this process read the level
		// choice saved by btnNext.
		string second = Run(folder, "frames 1\nshow\nclick btnPlayGame\nframes 2\nshow\n");
		Assert.Contains(second.Split('\n'), l => l.Contains("Toggle") && l.EndsWith("False"));
		Assert.Contains("Label \"3 / 3\"", second);
		Assert.Contains("Button \"2\" btnLevel", second);
		Assert.DoesNotContain("Audio: play", second);
		Application.persistentDataPath = Path.Combine(folder, "DeliveryCar");
		Assert.Equal(2, SettingsGame.GetGameLevel());
	}

	[Fact]
	public void MusicFollowsTheScenesAndNothingPlaysWithSoundOff()
	{
		AudioSource music = Find("ManagerMusic").GetComponent<AudioSource>();
		Frames(1);
		Assert.Equal("Track1", music.clip.name);
		Play(1);
		Assert.Equal("Track2", music.clip.name);
		Load("GameOverScene");
		Assert.Equal("Track1", music.clip.name);
		Assert.True(music.isPlaying);
		Click("btnReplay");
		Assert.Contains("Audio: play once Click", output.ToString());

		Send("SetIsSound", 0);
		// Stopping the music by hand means isPlaying can only become true again if the load or the
		// click starts it.
		music.Stop();
		output.GetStringBuilder().Clear();
		Load("GameOverScene");
		Click("btnReplay");
		Assert.False(music.isPlaying);
		Assert.DoesNotContain("Audio: play", output.ToString());
	}

	[Fact]
	public void LevelCyclesAndCarBands()
	{
		// level, car, finish spot (six-level cycle), package (seven-level cycle), camera's start heading
		foreach (float[] c in new float[][] { new float[] { 1, 1, 1, 1, 0 }, new float[] { 6, 1, 6, 6, 180 }, new float[] { 7, 1, 1, 7, 0 }, new float[] { 8, 1, 2, 1, 109 },
			new float[] { 9, 1, 3, 2, 105.29f }, new float[] { 10, 2, 4, 3, 147.91f }, new float[] { 16, 2, 4, 2, 147.91f }, new float[] { 17, 3, 5, 3, 228.9475f },
			new float[] { 24, 3, 6, 3, 180 }, new float[] { 25, 4, 1, 4, 0 } })
		{
			Send("SetGameLevel", (int)c[0]);
			Load("GamePlayScene");
			Assert.True(Find("Car0" + c[1]), "car of level " + c[0]);
			Assert.True(Find("FinishSpot" + c[2]), "finish spot of level " + c[0]);
			Assert.True(Find("Package" + c[3]), "package of level " + c[0]);
			Assert.Equal(Mathf.LerpAngle(c[4], 0, 0.06f), Find("Camera").GetComponent<CameraSmoothFollow_Script>().currentRotationAngle, 2);
		}
	}

	[Fact]
	public void LostPackagesComeBeforeTimeOver()
	{
		Play(1);
		// Both ending conditions hold in the same frame, and the lost-package state 1 wins over
		// time-over state 2.
		PlayerCar_Script.packageBarWidth = 200;
		Timer_Script.timeLimit = -1;
		Frames(1);
		Assert.Equal(1, SettingsGame.GetGameOverState());
	}

	[Fact]
	public void StarThresholdsAndSavedStarsThatOnlyRise()
	{
		Play(1);
		GameFinish_Script finish = Find("GameFinish").GetComponent<GameFinish_Script>();
		// A time limit of 0 gives no time points, so only the bar and hurdle points decide the
		// stars.
		Timer_Script.timeLimit = 0;
		// package bar, hurdle points, stars, then the level's saved stars
		foreach (int[] c in new[] { new[] { 250, 0, 1, 1 }, new[] { 250, 24, 1, 1 }, new[] { 500, 0, 2, 2 }, new[] { 500, 24, 2, 2 },
			new[] { 500, 25, 3, 3 }, new[] { 250, 0, 1, 3 } })
		{
			PlayerCar_Script.packageBarWidth = c[0];
			PlayerCar_Script.countHurdleCollision = c[1];
			finish.GiveStarsForThisLevel(1);
			Assert.Equal(c[2], SettingsGame.GetThisLevelStars());
			Assert.Equal(c[3], ReadWriteFile.GetTextOfLineNumber(1));
		}
	}

	[Fact]
	public void UnlockingStopsAtThirtyAndHappensOnce()
	{
		Send("SetGameOverState", 3);
		Load("GameOverScene");
		// Loading the results twice still unlocks once and writes two lines to the stars file.
		Load("GameOverScene");
		Assert.Equal(2, SettingsGame.GetGameLevelsUnlocked());
		Assert.Equal(2, File.ReadAllLines(Path.Combine(Application.persistentDataPath, "LevelStars.txt")).Length);

		// At level 30 with all 30 unlocked, the count stays at 30.
		Send("SetGameLevel", 30);
		Send("SetGameLevelsUnlocked", 30);
		Load("GameOverScene");
		Assert.Equal(30, SettingsGame.GetGameLevelsUnlocked());
	}

	[Fact]
	public void EachPedalStaysPressedWhileAnotherFingerTouches()
	{
		Play(1);
		Hold("RacePedal", "BrakePedal", "ReversePedal");
		Frames(1);
		Assert.True(PCRace.raceApplied);
		Assert.True(PCBrakes.brakesApplied);
		Assert.True(PCReverse.reverseApplied);
		// Dropping the brake finger releases only the brake, and the other pedals stay pressed.
		Hold("ReversePedal", "RacePedal");
		Frames(1);
		Assert.True(PCReverse.reverseApplied);
		Assert.False(PCBrakes.brakesApplied);
	}

	[Fact]
	public void FinishAdsTryHeyzapFirstAndPauseAdsTryUnityAdsFirst()
	{
		// With both networks ready, a pause shows Unity Ads and never Heyzap.
		Advertisement.ready = HZInterstitialAd.available = true;
		Play(1);
		Click("btnPause");
		Assert.Contains("Ad: Unity Ads shown", output.ToString());
		Assert.DoesNotContain("Heyzap", output.ToString());

		foreach (string shown in new[] { "Heyzap", "Unity Ads" })
		{
			Play(1);
			output.GetStringBuilder().Clear();
			ReachFinish();
			Frames(1);
			Assert.Contains("Ad: " + shown, output.ToString());
			// The first finish expects Heyzap. Making it unavailable then lets the second finish
			// fall to Unity Ads.
			HZInterstitialAd.available = false;
		}
	}
}
