/*
 * Runs each round as a LOAD, GAME, GAMEOVER cycle while Main is in GAME, and spawns pooled cars
 * and pick-ups. Awake prebuilds four cars and three each of coins, clocks and sacks at x 50. Later
 * spawns reuse the first inactive pooled object and instantiate only when none is free, which
 * grows that list. During GAME a timer calls CreateArray, which picks a row pattern from
 * callArray, places cars with speed rising with the player's coins, and passes each pick-up slot
 * to CallAddOn. Running out of time records the coin score and switches to GAMEOVER.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {
	
	private static LevelManager instance;
	
	public enum LevelStates {
		LOAD,
		GAME,
		GAMEOVER
	}
	
	public const float EulerNumber = 2.71828182845904523536028747135266249775724709369995f; //Base dos logaritmos naturais
	
	public GameObject player;
	
	public GameObject[] enemys;
	
	public GameObject add_clock;
	
	public GameObject add_coin;
	
	public GameObject add_sack;
	
	public LevelStates levelstate;
	
	/// <summary>
	/// Each entry is one spawn pattern of x positions, for cars and for pick-ups. It must not be
	/// empty, because it is indexed with a random pick.
	/// </summary>
	public CallArray[] callArray;
	
	public float spawntimed;
	
	public float spawntimer;
	
	public float spawndistance = 20.0f;
	
	private int randomarray;
	
	private int randomenemy;
	
	/// <summary>
	/// lastarray and lastenemy remember the previous pick, so the next random pick avoids an
	/// immediate repeat.
	/// </summary>
	private int lastarray;
	
	private int lastenemy;
	
	/// <summary>
	/// Counts pick-up slots; only every third slot spawns anything.
	/// </summary>
	private int addcall;
	
	/// <summary>
	/// Position in CallAddOn's pick-up sequence, from 0 to 12.
	/// </summary>
	private int addon;
	
	private int i;
	
	private int index;
	
	private float speed;
	
	private Vector3 position;
	
	private bool hasCreated;
	
	/// <summary>
	/// Set once the low-time clock has been spawned. It is cleared only when time rises above 3
	/// seconds.
	/// </summary>
	private bool overClock;
	
	private List<Enemy> cars;
	
	private List<PowerUp> coins;
	
	private List<PowerUp> clocks;
	
	private List<PowerUp> sacks;
	
	public static LevelManager Instance {
		get { return instance; }	
    }
    
	// Use this for initialization
	void Awake () {
		addon = 0;
		addcall = 0;
		overClock = false;
		
		instance = this;
		position = new Vector3(50.0f,0.0f,0.0f);
		
		cars = new List<Enemy>();
		for(int x = 0; x < 4; x++){
			randomenemy = Random.Range(0,enemys.Length);
			// A pick equal to the last one is bumped to the next index, wrapping at the end. With
			// a single prefab it wraps back to 0.
			if(randomenemy == lastenemy){
				randomenemy++;
				if(randomenemy == enemys.Length){
					randomenemy = 0;	
				}
			}
			lastenemy = randomenemy;
			GameObject prefab = (GameObject)Instantiate(enemys[randomenemy], position, Quaternion.identity);
			cars.Add(prefab.GetComponent<Enemy>());
		}
		index = 0;
		coins = new List<PowerUp>();
		while(index < 3){
			GameObject prefab = (GameObject)Instantiate(add_coin, position, Quaternion.identity);
			coins.Add(prefab.GetComponent<PowerUp>());
			index++;
		}
		index = 0;
		clocks = new List<PowerUp>();
		while(index < 3){
			GameObject prefab = (GameObject)Instantiate(add_clock, position, Quaternion.identity);
			clocks.Add(prefab.GetComponent<PowerUp>());
			index++;
		}
		index = 0;
		sacks = new List<PowerUp>();
		while(index < 3){
			GameObject prefab = (GameObject)Instantiate(add_sack, position, Quaternion.identity);
			sacks.Add(prefab.GetComponent<PowerUp>());
			index++;
		}
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Main.Instance.mainstate == Main.MainStates.GAME){
			// LOAD resets the spawn timer to 2 seconds, creates the player at z -6 and switches to
			// GAME, which starts on the next frame.
			if(levelstate == LevelStates.LOAD){
				spawntimed = 0.0f;
				spawntimer = 2.00f;
				Instantiate(player, new Vector3(0.0f,0.0f,-6.0f), Quaternion.identity);
				levelstate = LevelStates.GAME;
			}else if(levelstate == LevelStates.GAME){
				spawntimed += Time.deltaTime;
				if(spawntimed >= spawntimer){
					CreateArray();
					spawntimed = 0.0f;
				}
				// Time is up: Main moves to GAMEOVER, a full-screen ad is requested, and the coin
				// count is inserted into the scores and saved.
				if(Player.Instance.CheckTime <= 0.0f){
					Main.Instance.mainstate = Main.MainStates.GAMEOVER;
					Main.Instance.CallAdFullScreen(true);
					levelstate = LevelStates.GAMEOVER;	
					Preferences.Instance.InsertScore(Player.Instance.Coins);
					Preferences.Instance.SaveConfigs();
				}else if(!overClock && Player.Instance.CheckTime <= 3.0f){
					overClock = true;
					randomarray = Random.Range(0,callArray.Length);
					if(callArray[randomarray].addcall_position.Length > 0){
						i = Random.Range(0,callArray[randomarray].addcall_position.Length);
						CallClockOn(new Vector3(callArray[randomarray].addcall_position[i], 0.0f, spawndistance));
					}
				}else if(Player.Instance.CheckTime > 3.0f){
					overClock = false;
				}
				// Tapping the return button goes back to the menu. Setting GAMEOVER here means the
				// next round passes through the GAMEOVER branch to LOAD and spawns a fresh player.
				if(InputManager.Instance.GetTouchOn(GUIManager.Instance.GUI_MenuReturn.pixelInset)){
					Main.Instance.mainstate = Main.MainStates.MENU;
					levelstate = LevelStates.GAMEOVER;	
				}
			}else if(levelstate == LevelStates.GAMEOVER){
				levelstate = LevelStates.LOAD;	
			}
		}
	}
	
	/// <summary>
	/// Every third call spawns one pick-up, chosen by addon: 0, 4 and 8 give a clock, 1-3, 5-7 and
	/// 9-11 a coin, and 12 a sack, after which addon restarts at 0. One full cycle is 13 spawns (3
	/// clocks, 9 coins, 1 sack) over 39 calls.
	/// </summary>
	public void CallAddOn(Vector3 position){
		addcall++;
		if(addcall >= 3){
			if(addon >= 12){
				hasCreated = false;
				index = 0;
				while(index < sacks.Count){
					if(!sacks[index].isActive){
						sacks[index].Activate(position);
						hasCreated = true;
						break;
					}
					index++;
				}
				// If none is free, a new instance is created, added to the pool and activated, so
				// pools only grow.
				if(!hasCreated){
					GameObject prefab = (GameObject)Instantiate(add_sack, position, Quaternion.identity);
					sacks.Add(prefab.GetComponent<PowerUp>());
					index = sacks.Count - 1;
					sacks[index].Activate(position);
				}
				addon = 0;
			}else if(addon == 0 || addon == 4 || addon == 8){//Clock
				hasCreated = false;
				index = 0;
				while(index < clocks.Count){
					if(!clocks[index].isActive){
						clocks[index].Activate(position);
						hasCreated = true;
						break;
					}
					index++;
				}
				if(!hasCreated){
					GameObject prefab = (GameObject)Instantiate(add_clock, position, Quaternion.identity);
					clocks.Add(prefab.GetComponent<PowerUp>());
					index = clocks.Count - 1;
					clocks[index].Activate(position);
				}
				addon++;
			}else{
				hasCreated = false;
				index = 0;
				while(index < coins.Count){
					if(!coins[index].isActive){
						coins[index].Activate(position);
						hasCreated = true;
						break;
					}
					index++;
				}
				if(!hasCreated){
					GameObject prefab = (GameObject)Instantiate(add_coin, position, Quaternion.identity);
					coins.Add(prefab.GetComponent<PowerUp>());
					index = coins.Count - 1;
					coins[index].Activate(position);
				}
				addon++;
			}
			addcall = 0;
		}
	}
	
	/// <summary>
	/// Spawns a clock right away, bypassing the addcall and addon counters.
	/// </summary>
	public void CallClockOn(Vector3 position){
		hasCreated = false;
		index = 0;
		while(index < clocks.Count){
			if(!clocks[index].isActive){
				clocks[index].Activate(position);
				hasCreated = true;
				break;
			}
			index++;
		}
		if(!hasCreated){
			GameObject prefab = (GameObject)Instantiate(add_clock, position, Quaternion.identity);
			clocks.Add(prefab.GetComponent<PowerUp>());
			index = clocks.Count - 1;
			clocks[index].Activate(position);
		}
	}
	
	public void CreateArray(){
		randomarray = Random.Range(0,callArray.Length);
		if(randomarray == lastarray){
			randomarray++;
			if(randomarray == callArray.Length){
				randomarray = 0;	
			}
		}
		lastarray = randomarray;
		if(callArray[randomarray].enemy_position.Length > 0){
			for(i = 0; i < callArray[randomarray].enemy_position.Length; i++){
				// randomenemy matters only when no pooled car is free; a reused car keeps its own
				// model.
				randomenemy = Random.Range(0,enemys.Length);
				if(randomenemy == lastenemy){
					randomenemy++;
					if(randomenemy == enemys.Length){
						randomenemy = 0;	
					}
				}
				lastenemy = randomenemy;
				hasCreated = false;
				
				// speed = (4 + 3 ln(1 + coins/50)) times a random factor from 1 to 1.25. At 0
				// coins that is 4 to 5; at 50 coins 4 + 3*0.693 = 6.08, giving 6.08 to 7.6.
				speed = ( 4.0f + 3.0f * Mathf.Log( 1.0f + Player.Instance.Coins / 50.0f, EulerNumber ) ) * Random.Range(1.0f, 1.25f);
				position = new Vector3(callArray[randomarray].enemy_position[i],0.0f,spawndistance);
				index = 0;
				while(index < cars.Count){
					if(!cars[index].isActive){
						cars[index].Activate(position, speed);
						hasCreated = true;
						break;
					}
					index++;
				}
				if(!hasCreated){
					GameObject prefab = (GameObject)Instantiate(enemys[randomenemy], position, Quaternion.identity);
					cars.Add(prefab.GetComponent<Enemy>());
					index = cars.Count - 1;
					cars[index].Activate(position, speed);
				}
				// The next interval shrinks as coins grow: 2.25 seconds at 0 coins and 2.25 -
				// 0.4*0.693 = 1.97 seconds at 50. It changes only when the pattern places cars.
				spawntimer = 2.25f - 0.4f * Mathf.Log( 1.0f + Player.Instance.Coins / 50.0f, EulerNumber);
			}
		}
		if(callArray[randomarray].addcall_position.Length > 0){
			for(i = 0; i < callArray[randomarray].addcall_position.Length; i++){
				CallAddOn(new Vector3(callArray[randomarray].addcall_position[i],0.0f,spawndistance));
			}
		}
	}
}

/// <summary>
/// Serializable so the patterns can be edited in the Inspector. The positions are x coordinates,
/// and z is set to spawndistance at spawn.
/// </summary>
[System.Serializable]
public class CallArray{
	public float[] enemy_position;
	public float[] addcall_position;
}
