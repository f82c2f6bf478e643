/*
 * Lays out the on-screen GUI for the current resolution and switches which elements are shown.
 * Awake stores the singleton and runs CalculeRects once, which scales positions from a 640x960
 * reference layout to Screen.width and Screen.height. The Rect fields it fills carry no texture
 * and are public for other code to read as screen regions, for instance to pass to
 * InputManager.GetTouchOn. Each Update first hides every element through Reset, then enables only
 * those that belong to Main's current state, refreshing the coin, clock and score texts as it
 * goes.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	
	private static GUIManager instance;
	
	public GUITexture GUI_MainMenu;
	public GUITexture GUI_MainMenu_L;
	[HideInInspector]public Rect GUI_MainMenu_Start;
	[HideInInspector]public Rect GUI_MainMenu_Settings;
	[HideInInspector]public Rect GUI_MainMenu_More;
	[HideInInspector]public Rect GUI_MainMenu_Leaderboard;
	[HideInInspector]public Rect GUI_Settings_Rate;
	[HideInInspector]public Rect GUI_Settings_Instruc;
	[HideInInspector]public Rect GUI_Settings_Back;
	[HideInInspector]public Rect GUI_GameOver_Back;
	/// <summary>
	/// Shown in the Inspector, but CalculeRects overwrites it in Awake.
	/// </summary>
	public Rect GUI_TutorialButton;
	
	public GUITexture GUI_Settings;
	public GUITexture GUI_Settings_FXON;
	public GUITexture GUI_Settings_FXOFF;
	public GUITexture GUI_Settings_MUSICON;
	public GUITexture GUI_Settings_MUSICOFF;
	public GUITexture GUI_Settings_Tutorial;
	
	public GUITexture GUI_GameOver;
	public GUITexture GUI_Score;
	
	public GUITexture GUI_Tutorial;
	
	public GUITexture GUI_Coin;
	public GUITexture GUI_Clock;
	public GUITexture GUI_MenuReturn;
	
	public GUIText GUI_GXClock;
	public GUIText GUI_GXCoin;
	public GUIText GUI_Score1;
	public GUIText GUI_Score2;
	public GUIText GUI_Score3;
	
	public GUITexture Distance;
	
	/// <summary>
	/// Set in Awake, so it is null for any code that reads it before this component has woken.
	/// </summary>
	public static GUIManager Instance {
		get { return instance; }	
    }
	// Use this for initialization
	void Awake () {
		instance = this;
		CalculeRects();	
	}
	
	/// <summary>
	/// Called only from Awake, so every size here comes from the screen dimensions at that moment.
	/// </summary>
	void CalculeRects () {
		GUI_MainMenu.pixelInset = new Rect(0.0f,0.0f,Screen.width,Screen.height);
		GUI_MainMenu_L.pixelInset = GUI_MainMenu.pixelInset;
		float dw = 640.0f;
		float dh = 960.0f;	
		// Example on a 320x480 screen: (320*390/640, 480*510/960, 320*200/640, 480*150/960) =
		// (195, 255, 100, 75).
		GUI_MainMenu_Start = new Rect(Screen.width * 390.0f/dw, Screen.height * 510.0f/dh,
										Screen.width * 200.0f/dw, Screen.height * 150.0f/dh);
		// Settings and More reuse Start's x and size and differ only in y, so the three buttons
		// stack in one column. GUI pixel y grows upward, which puts More at 95 lowest.
		GUI_MainMenu_Settings = new Rect(GUI_MainMenu_Start.x, Screen.height * 330.0f/dh,
										 GUI_MainMenu_Start.width,GUI_MainMenu_Start.height);
		GUI_MainMenu_More = new Rect(GUI_MainMenu_Start.x, Screen.height * 95.0f/dh,
										 GUI_MainMenu_Start.width,GUI_MainMenu_Start.height);
		
		// The settings, game over and tutorial screens cover the whole screen, like the main menu.
		GUI_Settings.pixelInset = new Rect(GUI_MainMenu.pixelInset);
		GUI_GameOver.pixelInset = new Rect(GUI_MainMenu.pixelInset);
		GUI_Tutorial.pixelInset = new Rect(GUI_MainMenu.pixelInset);
		// The tutorial tap area spans the full width and the upper 80 percent of the screen, from
		// 0.2h up to h.
		GUI_TutorialButton = new Rect(GUI_MainMenu.pixelInset.x,GUI_MainMenu.pixelInset.y + GUI_MainMenu.pixelInset.height*0.2f,
									GUI_MainMenu.pixelInset.width,GUI_MainMenu.pixelInset.height*0.8f);
		
		GUI_GameOver_Back = new Rect(GUI_MainMenu_Start.x, Screen.height * 155.0f/dh,
										 GUI_MainMenu_Start.width,GUI_MainMenu_Start.height);
		
		GUI_Score.pixelInset = new Rect(GUI_MainMenu.pixelInset);
		
		GUI_Settings_MUSICON.pixelInset = new Rect(Screen.width * 356.0f/dw, Screen.height * 495.0f/dh,
										Screen.width * 128.0f/dw, Screen.height * 150.0f/dh);
		GUI_Settings_MUSICOFF.pixelInset = new Rect(GUI_Settings_MUSICON.pixelInset);
		GUI_Settings_FXON.pixelInset = new Rect(GUI_Settings_MUSICON.pixelInset.x,Screen.height * 390.0f/dh,
										GUI_Settings_MUSICON.pixelInset.width,GUI_Settings_MUSICON.pixelInset.height);
		GUI_Settings_FXOFF.pixelInset = new Rect(GUI_Settings_FXON.pixelInset);
		GUI_Settings_Instruc = new Rect(Screen.width * 150.0f/dw, Screen.height * 325.0f/dh,
										Screen.width * 340.0f/dw, Screen.height * 70.0f/dh);
		GUI_Settings_Back = new Rect(Screen.width * 380.0f/dw, Screen.height * 220.0f/dh,
										 Screen.width * 210.0f/dw,Screen.height * 70.0f/dh);
		GUI_Settings_Rate = new Rect(Screen.width * 150.0f/dw, Screen.height * 220.0f/dh,
										 Screen.width * 210.0f/dw,Screen.height * 70.0f/dh);
		
		// The coin icon is a square whose side is 12.5 percent of screen height, at the top left
		// and 1 percent of the width in from the edge. Sizing both sides from height keeps it
		// square.
		float dim = 0.125f;
		GUI_Coin.pixelInset = new Rect(Screen.width * 0.010f,Screen.height - Screen.height * dim,
										Screen.height * dim,Screen.height * dim);
		// The coin count text sits just right of the icon, at its vertical middle.
		GUI_GXCoin.pixelOffset = new Vector2(GUI_Coin.pixelInset.xMax + Screen.width * 0.0025f,
										GUI_Coin.pixelInset.y + GUI_Coin.pixelInset.height * 0.5f);
		
		dim = 0.200f;
		// x = 1.06*width - side, so the square reaches 6 percent of the width past the right edge,
		// and the 4 percent lift makes it overflow the top. On 320x480 the side is 96, x = 339.2 -
		// 96 = 243.2 and y = 480 - 96 + 19.2 = 403.2.
		GUI_Clock.pixelInset = new Rect(Screen.width + Screen.width * 0.06f - Screen.height * dim,Screen.height - Screen.height * dim + Screen.height * 0.04f,
										Screen.height * dim,Screen.height * dim);
		// The clock text starts 37.6 percent into the icon, at half its height.
		GUI_GXClock.pixelOffset = new Vector2(GUI_Clock.pixelInset.x + GUI_Clock.pixelInset.width * 0.376f,
										GUI_Clock.pixelInset.y + GUI_Clock.pixelInset.height * 0.5f);
		// Half as wide as the More button and as tall, right-aligned 0.5 percent from the edge,
		// with y equal to its height. LevelManager tests taps against this inset to return to the
		// menu.
		GUI_MenuReturn.pixelInset = new Rect(Screen.width - Screen.width * 0.005f - GUI_MainMenu_More.width/2.0f,
												GUI_MainMenu_More.height,
												GUI_MainMenu_More.width/2.0f, GUI_MainMenu_More.height);
		// All three score lines share x at 200/640 of the width and step down in y at 650, 540 and
		// 410 of 960.
		float p = 200.0f/dw;
		GUI_Score1.pixelOffset = new Vector2(Screen.width * p, Screen.height * 650.0f/dh);
		GUI_Score2.pixelOffset = new Vector2(Screen.width * p, Screen.height * 540.0f/dh);
		GUI_Score3.pixelOffset = new Vector2(Screen.width * p, Screen.height * 410.0f/dh);
		
		// dim is still 0.2 here, so this square matches the clock's size while taking the coin's
		// left position.
		Distance.pixelInset = new Rect(Screen.width * 0.010f,Screen.height - Screen.height * dim,
										Screen.height * dim,Screen.height * dim);
	}
	
	/// <summary>
	/// Hides every texture and text. Update calls this first, so each frame starts blank and only
	/// the current state's elements end up visible.
	/// </summary>
	void Reset () {
		GUI_MainMenu.enabled = 		false;
		GUI_MainMenu_L.enabled = 	false;
		GUI_Tutorial.enabled = 		false;
		GUI_Settings.enabled = 		false;
		GUI_Settings_FXON.enabled = false;
		GUI_Settings_FXOFF.enabled = false;
		GUI_Settings_MUSICON.enabled = 	false;
		GUI_Settings_MUSICOFF.enabled = false;
		GUI_Settings_Tutorial.enabled = false;
		GUI_Coin.enabled = 	false;
		Distance.enabled = 	false;
		GUI_Clock.enabled = false;
		GUI_Coin.enabled = 	false;
		GUI_Clock.enabled = false;
		GUI_GXCoin.enabled = false;
		GUI_GXClock.enabled = false;
		GUI_MenuReturn.enabled = false;
		GUI_GameOver.enabled = false;
		GUI_Score.enabled = 	false;
		GUI_Score1.enabled =	false;
		GUI_Score2.enabled = false;
		GUI_Score3.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		Reset();
		if(Main.Instance.mainstate == Main.MainStates.MENU){
			GUI_MainMenu.enabled = 		true;
		}else if(Main.Instance.mainstate == Main.MainStates.SETTINGS){
			GUI_Settings.enabled = 	true;
			// Exactly one of the ON and OFF images is shown for each toggle, picked from
			// Preferences.
			if(Preferences.Instance.fxEnabled){
				GUI_Settings_FXON.enabled = 	true;
			}else{
				GUI_Settings_FXOFF.enabled = 	true;
			}
			if(Preferences.Instance.musicEnabled){
				GUI_Settings_MUSICON.enabled = 	true;
			}else{
				GUI_Settings_MUSICOFF.enabled = 	true;
			}
		}else if(Main.Instance.mainstate == Main.MainStates.TUTORIAL){
			GUI_Tutorial.enabled = 	true;
		}else if(Main.Instance.mainstate == Main.MainStates.GAME){
			GUI_Coin.enabled = 	true;
			Distance.enabled = 	true;
			GUI_Clock.enabled = true;
			GUI_GXCoin.enabled = true;
			GUI_GXClock.enabled = true;
			// The texts update only while the level is running. During LOAD or GAMEOVER they keep
			// their last values.
			if(LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME){
				GUI_GXCoin.text = Player.Instance.Coins.ToString();
				// The cast truncates toward zero, so 2.9 seconds shows as 2.
				GUI_GXClock.text = ((int)Player.Instance.CheckTime).ToString();
			}
			GUI_MenuReturn.enabled = true;
		}else if(Main.Instance.mainstate == Main.MainStates.GAMEOVER){
			GUI_GameOver.enabled = 	true;
			GUI_Score.enabled = 	true;
			GUI_Score1.enabled =	true;
			GUI_Score2.enabled = 	true;
			GUI_Score3.enabled = 	true;
			
			// Reads the first three entries of Preferences.score, so that array needs at least
			// three.
			GUI_Score1.text = "1 ... " + Preferences.Instance.score[0].ToString();			
			GUI_Score2.text = "2 ... " + Preferences.Instance.score[1].ToString();			
			GUI_Score3.text = "3 ... " + Preferences.Instance.score[2].ToString();			
		}
	}
}
