/*
 * Acts as the scene's single Main instance: on wake it stores itself in a static field, keeps the
 * screen awake and sets the main camera's orthographic size per platform, then runs a menu state
 * machine polled every frame. Each Update reads taps on GUIManager elements through InputManager,
 * moves mainstate between screens and asks SoundManager for the matching music. Settings taps flip
 * a Preferences flag and save it at once.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
	public enum MainStates
	{
		MENU,
		GAME,
		SETTINGS,
		TUTORIAL,
		GAMEOVER,
		SCORE
	}

	private Road road;

	private Road1 road1;

	private Enemy enemy;

	/// <summary>
	/// Set in Awake, so Instance is null before this object wakes.
	/// </summary>
	private static Main instance;

	/// <summary>
	/// Starts as MENU in Start; SCORE has no case in Update, so in that state only the Escape check
	/// runs.
	/// </summary>
	public Main.MainStates mainstate;

	public string URL_RATE = string.Empty;

	public static Main Instance
	{
		get
		{
			return Main.instance;
		}
	}

	private void Awake()
	{
		Main.instance = this;
		// NeverSleep keeps the screen from dimming while playing with tilt, when the screen may
		// go untouched for long.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Android gets size 12 and every other platform gets 10; a larger orthographic size shows
		// more of the world vertically.
		if (Application.platform == RuntimePlatform.Android)
		{
			Camera.main.orthographicSize = 12f;
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Camera.main.orthographicSize = 10f;
		}
		else
		{
			Camera.main.orthographicSize = 10f;
		}
	}

	private void Start()
	{
		this.mainstate = Main.MainStates.MENU;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		// The else-if chains below act on at most one tapped element per frame, checked in the
		// order written.
		switch (this.mainstate)
		{
		case Main.MainStates.MENU:
			SoundManager.Instance.PlayMenu();
			if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_MainMenu_Start))
			{
				this.mainstate = Main.MainStates.GAME;
			}
			else if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_MainMenu_Settings))
			{
				this.mainstate = Main.MainStates.SETTINGS;
			}
			else if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_MainMenu_More))
			{
			}
			break;
		// GAME only keeps the level music going; no branch here leaves it.
		case Main.MainStates.GAME:
			SoundManager.Instance.PlayLevel();
			break;
		case Main.MainStates.SETTINGS:
			SoundManager.Instance.PlayMenu();
			if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_Settings_FXON.pixelInset))
			{
				Preferences.Instance.fxEnabled = !Preferences.Instance.fxEnabled;
				Preferences.Instance.SaveConfigs();
			}
			else if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_Settings_MUSICON.pixelInset))
			{
				Preferences.Instance.musicEnabled = !Preferences.Instance.musicEnabled;
				Preferences.Instance.SaveConfigs();
			}
			else if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_Settings_Rate))
			{
				Application.OpenURL(this.URL_RATE);
			}
			else if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_Settings_Instruc))
			{
				this.mainstate = Main.MainStates.TUTORIAL;
			}
			else if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_Settings_Back))
			{
				this.mainstate = Main.MainStates.MENU;
			}
			break;
		case Main.MainStates.TUTORIAL:
			if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_TutorialButton))
			{
				this.mainstate = Main.MainStates.SETTINGS;
			}
			break;
		case Main.MainStates.GAMEOVER:
			SoundManager.Instance.PlayMenu();
			if (InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_GameOver_Back))
			{
				this.mainstate = Main.MainStates.MENU;
			}
			break;
		}
	}

	public void CallAdFullScreen(bool chartboost)
	{
	}
}
