/*
 * xUnit tests that drive the example's scenes frame by frame through Engine, as a player would.
 * Engine, Input and Application hold static state, so the constructor resets the platform, tilt
 * and records, and each test begins with Engine.Load. Tap aims at a rectangle's centre and runs
 * one frame, Press spends two frames, StartRound loads the game and taps Start, and Meet places a
 * pickup on the player. Expected numbers follow from Time.deltaTime's 0.02 s a frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the example's scenes and the stand-in's frames, with a player's input.
/// </summary>
public class GameTests : InFolder
{
	public GameTests()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		Engine.Tilt(0f);
		Engine.Records.Clear();
		Scenes.Register();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	protected static void Tap(Rect button)
	{
		// A rect (10, 20, 100, 40) is tapped at (60, 40). The tap counts for this one frame only.
		Engine.Tap(button.x + button.width / 2f, button.y + button.height / 2f);
		Engine.Frame();
	}

	protected static void Press(KeyCode key)
	{
		Engine.KeyDown(key);
		Engine.Frame();
		Engine.KeyUp(key);
		Engine.Frame();
	}

	protected static T[] Live<T>()
	{
		// Prefabs are not live, so only copies and scene objects are found, including copies that
		// are parked.
		return Engine.Objects.Select(gameObject => gameObject.GetComponent<T>()).Where(component => component != null).ToArray();
	}

	protected static GUIManager Gui
	{
		get { return GUIManager.Instance; }
	}

	/// <summary>
	/// Loads the game scene and taps Start: the player's car is there after this frame.
	/// </summary>
	protected static Player StartRound()
	{
		Engine.Load(1);
		Engine.Frame();
		Tap(Gui.GUI_MainMenu_Start);
		return Player.Instance;
	}

	/// <summary>
	/// Activates a parked pickup on the player's spot; it is met in the next frame.
	/// </summary>
	protected static void Meet(string pickup)
	{
		// Takes the first inactive pickup with that name. The scanner trigger meets it in the next
		// frame's overlap check.
		Live<PowerUp>().First(powerUp => powerUp.gameObject.name == pickup && !powerUp.isActive).Activate(Player.Instance.transform.position);
		Engine.Frame();
	}

	[Fact]
	public void SplashShowsTheBannerThenTheMenuWithMusic()
	{
		Engine.Load(0);
		GUITexture banner = Live<PreLoader>()[0].banner;
		// The screen is 640x960, grown by one pixel on each side.
		Assert.Equal(new Rect(-1f, -1f, 642f, 962f), banner.pixelInset);
		// 99 frames take 1.98 s. The test expects level 1 to load within the next 4 frames.
		Frames(99);
		Assert.True(banner);
		Assert.DoesNotContain("level 1 loaded", Engine.Records);
		Frames(4);
		Assert.Contains("level 1 loaded", Engine.Records);
		Assert.True(Gui.GUI_MainMenu.enabled);
		Assert.True(SoundManager.Instance.Menu.isPlaying);
	}

	[Fact]
	public void MenuStartsARoundAndOpensSettings()
	{
		Player player = StartRound();
		Assert.Equal(new Vector3(0f, 0f, -6f), player.transform.position);
		Frames(60);
		Assert.True(Gui.GUI_GXCoin.enabled && Gui.GUI_GXClock.enabled);
		Assert.Equal("0", Gui.GUI_GXCoin.text);
		// About 1.2 s of the 30 s CheckTime has passed, and the test expects the clock to show 28.
		Assert.Equal("28", Gui.GUI_GXClock.text);
		Assert.True(SoundManager.Instance.Level.isPlaying && !SoundManager.Instance.Menu.isPlaying);
		Assert.True(player.motor_sound.isPlaying);
		Engine.Load(1);
		Tap(Gui.GUI_MainMenu_Settings);
		Assert.Equal(Main.MainStates.SETTINGS, Main.Instance.mainstate);
		Assert.True(Gui.GUI_Settings.enabled && !Gui.GUI_MainMenu.enabled);
	}

	[Fact]
	public void SettingsToggleMusicAndSoundOpenTheTutorialAndGoBack()
	{
		Engine.Load(1);
		Tap(Gui.GUI_MainMenu_Settings);
		Tap(Gui.GUI_Settings_MUSICON.pixelInset);
		Engine.Frame();
		Assert.True(Gui.GUI_Settings_MUSICOFF.enabled && !Gui.GUI_Settings_MUSICON.enabled);
		Assert.False(SoundManager.Instance.Menu.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("musicenabled"));
		Tap(Gui.GUI_Settings_FXON.pixelInset);
		Assert.Equal(0, PlayerPrefs.GetInt("fxenabled"));
		Tap(Gui.GUI_Settings_Instruc);
		Assert.True(Gui.GUI_Tutorial.enabled);
		Tap(Gui.GUI_TutorialButton);
		Assert.Equal(Main.MainStates.SETTINGS, Main.Instance.mainstate);
		Tap(Gui.GUI_Settings_Back);
		Assert.Equal(Main.MainStates.MENU, Main.Instance.mainstate);
		Tap(Gui.GUI_MainMenu_Start);
		Frames(10);
		Assert.False(Player.Instance.motor_sound.isPlaying);
	}

	[Fact]
	public void KeysAndTheAndroidAccelerometerSteer()
	{
		Transform car = StartRound().transform;
		foreach ((KeyCode key, float side) in new[] { (KeyCode.RightArrow, 1f), (KeyCode.LeftArrow, -1f), (KeyCode.D, 1f), (KeyCode.A, -1f) })
		{
			float x = car.position.x;
			Engine.KeyDown(key);
			Frames(3);
			// The test expects the car to steer from key down until key up, although Input reports
			// the down only in the first frame. Three frames give 3 × 32 × 0.02 = 1.92 units
			// sideways and a 10 degree tilt.
			Assert.Equal(x + side * 3f * 32f * 0.02f, car.position.x, 3);
			Assert.Equal(side * 10f, car.localRotation.eulerAngles.z, 3);
			Engine.KeyUp(key);
			Engine.Frame();
		}
		Application.platform = RuntimePlatform.Android;
		car = StartRound().transform;
		Engine.Tilt(0.5f);
		Engine.Frame();
		// A tilt of 0.5 moves the car 0.5 × 32 × 0.02 = 0.32 in one frame and leans it 0.5 × 10 =
		// 5 degrees.
		Assert.Equal(0.32f, car.position.x, 3);
		Assert.Equal(5f, car.localRotation.eulerAngles.z, 3);
	}

	[Fact]
	public void WavesComeAfterTwoSecondsAndEveryThirdSpotGetsAPickup()
	{
		StartRound();
		LevelManager.Instance.CallAddOn(new Vector3(4f, 0f, 20f));
		LevelManager.Instance.CallAddOn(new Vector3(4f, 0f, 20f));
		Assert.DoesNotContain(Live<PowerUp>(), powerUp => powerUp.isActive);
		// Only the third call places a pickup, a Clock, on the given spot.
		LevelManager.Instance.CallAddOn(new Vector3(4f, 0f, 20f));
		PowerUp clock = Assert.Single(Live<PowerUp>(), powerUp => powerUp.isActive);
		Assert.Equal("Clock", clock.gameObject.name);
		Assert.Equal(new Vector3(4f, 0f, 20f), clock.transform.position);
		int frames = 0;
		while (!Live<Enemy>().Any(enemy => enemy.isActive))
		{
			Engine.Frame();
			frames++;
		}
		// Around 100 frames is two seconds at 0.02 s a frame.
		Assert.InRange(frames, 99, 101);
		Enemy[] cars = Live<Enemy>().Where(enemy => enemy.isActive).ToArray();
		Assert.Contains(LevelManager.Instance.callArray, pattern => pattern.enemy_position.OrderBy(x => x).SequenceEqual(cars.Select(car => car.transform.position.x).OrderBy(x => x)));
		Assert.All(cars, car => Assert.InRange(car.transform.position.z, 19.8f, 20f));
		Frames(50);
		// One second after spawning at z 20, the cars are expected about 5 units closer.
		Assert.All(cars, car => Assert.InRange(car.transform.position.z, 14f, 16f));
		LevelManager.Instance.callArray = new CallArray[] { new CallArray { enemy_position = new float[] { 0f }, addcall_position = new float[0] } };
		Player.Instance.CheckTime = 3f;
		Engine.Frame();
		// After the patterns are replaced, the timer loses only the frame's 0.02 s.
		Assert.Equal(3f - Time.deltaTime, Player.Instance.CheckTime, 3);
	}

	[Fact]
	public void HitsCostTimeAndPickupsGiveCoinsAndTime()
	{
		Player player = StartRound();
		float time = player.CheckTime;
		Live<Enemy>().First(enemy => !enemy.isActive).Activate(new Vector3(-1f, 0f, -6f), 4f);
		Engine.Frame();
		// The hit costs 10 s, plus the frame's 0.02 s.
		Assert.Equal(time - 10.02f, player.CheckTime, 3);
		Assert.Equal(-15f, Assert.Single(Live<RagDestruction>()).GetComponent<Rigidbody>().velocity.x);
		Meet("Coin");
		Assert.Equal(25, player.Coins);
		Meet("Sack");
		// A coin gives 25 and a sack gives 100.
		Assert.Equal(125, player.Coins);
		time = player.CheckTime;
		Meet("Clock");
		// A clock gives 10 s less the frame's 0.02 s. The next clock is capped at 30.
		Assert.Equal(time + 9.98f, player.CheckTime, 3);
		Meet("Clock");
		Assert.Equal(30f, player.CheckTime);
	}

	[Fact]
	public void GameOverShowsAndSavesTheTopThreeThenASecondRoundPlays()
	{
		// The round's coins should land second, pushing 10 to third and dropping 5.
		File.WriteAllLines("PlayerPrefs.txt", new string[] { "fxenabled=1", "musicenabled=1", "score_0=100000", "score_1=10", "score_2=5" });
		Player player = StartRound();
		Meet("Coin");
		while (Main.Instance.mainstate == Main.MainStates.GAME)
		{
			Engine.Frame();
		}
		// Destroy takes effect only at the end of a frame, so one more frame removes the player.
		Engine.Frame();
		Assert.True(Gui.GUI_GameOver.enabled && !player);
		Assert.Equal("1 ... 100000", Gui.GUI_Score1.text);
		Assert.Equal("2 ... " + player.Coins, Gui.GUI_Score2.text);
		Assert.Equal("3 ... 10", Gui.GUI_Score3.text);
		Assert.Equal(player.Coins, PlayerPrefs.GetInt("score_1"));
		Tap(Gui.GUI_GameOver_Back);
		Assert.Equal(Main.MainStates.MENU, Main.Instance.mainstate);
		Tap(Gui.GUI_MainMenu_Start);
		Engine.Frame();
		Assert.True(Player.Instance && Player.Instance != player);
		Assert.Equal(new Vector3(0f, 0f, -6f), Player.Instance.transform.position);
		Assert.Equal(0, Player.Instance.Coins);
	}

	[Fact]
	public void ReturnGoesToTheMenuAndSavesNoScore()
	{
		StartRound();
		Meet("Coin");
		Tap(Gui.GUI_MenuReturn.pixelInset);
		Engine.Frame();
		Assert.Equal(Main.MainStates.MENU, Main.Instance.mainstate);
		Assert.False(Player.Instance);
		// A key that is missing reads as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("score_0"));
	}

	[Fact]
	public void F9WritesNumberedScreenshotsSkippingTakenNames()
	{
		Engine.Load(1);
		Press(KeyCode.F9);
		Press(KeyCode.F9);
		// An existing screenshot3.png makes the next name skip to 4.
		File.WriteAllText("screenshot3.png", "");
		Press(KeyCode.F9);
		Assert.Equal(new string[] { "screenshot screenshot1.png", "screenshot screenshot2.png", "screenshot screenshot4.png" }, Engine.Records.Where(record => record.StartsWith("screenshot")));
		Assert.True(File.Exists("screenshot4.png"));
	}

	[Fact]
	public void EscapeQuits()
	{
		Engine.Load(1);
		Press(KeyCode.Escape);
		Assert.Contains("quit", Engine.Records);
	}

	[Fact]
	public void RoadPiecesAndTheCometLoop()
	{
		Engine.Load(1);
		Transform comet = Live<Movingcommet>()[0].transform;
		while (comet.position.x <= 700f)
		{
			Engine.Frame();
		}
		// The comet is expected back at its start once its x passes 700, and the road at z 265
		// once it passes -150.
		Engine.Frame();
		Assert.Equal(new Vector3(-15f, 5f, 0f), comet.position);
		StartRound();
		Transform road = Live<Road>()[0].transform;
		while (road.position.z > -150f)
		{
			Engine.Frame();
		}
		Engine.Frame();
		Assert.Equal(new Vector3(0f, -3f, 265f), road.position);
	}

	[Fact]
	public void SettingsShowTheSoundToggleItsState()
	{
		Engine.Load(1);
		Tap(Gui.GUI_MainMenu_Settings);
		Assert.True(Gui.GUI_Settings_FXON.enabled && !Gui.GUI_Settings_FXOFF.enabled);
		// Raw screen points are expected to hit the sound toggle here, the Rate button at (255,
		// 255) and Back at (450, 250).
		Engine.Tap(420f, 465f);
		Engine.Frame();
		Assert.True(Gui.GUI_Settings_FXOFF.enabled && !Gui.GUI_Settings_FXON.enabled);
	}

	[Fact]
	public void SettingsBackAndRateAnswerOnTheirPlaces()
	{
		Engine.Load(1);
		Tap(Gui.GUI_MainMenu_Settings);
		Engine.Tap(255f, 255f);
		Engine.Frame();
		Assert.Contains("opened " + Main.Instance.URL_RATE, Engine.Records);
		Assert.Equal(Main.MainStates.SETTINGS, Main.Instance.mainstate);
		Engine.Tap(450f, 250f);
		Engine.Frame();
		Assert.Equal(Main.MainStates.MENU, Main.Instance.mainstate);
	}

	[Fact]
	public void PickupsNotActivatedStayParkedOffTheRoad()
	{
		StartRound();
		Frames(90);
		// Pickups that are never activated are expected to wait at (0, 0, 120).
		Assert.All(Live<PowerUp>(), powerUp => Assert.Equal(new Vector3(0f, 0f, 120f), powerUp.transform.position));
	}
}
