/*
 * Registers two scene builders with Engine: scene 0 is a splash with a camera and a PreLoader
 * holding a banner texture, and scene 1 is the game. The builders run inside Engine.Load while
 * building is set, so no script's Awake runs until every reference assigned here is in place. The
 * game builds its managers, fills GUIManager's GUI fields by reflection, and passes the player,
 * enemy, wreck and pickup hierarchies to Engine.Prefab. Those leave the live list and serve only
 * as originals to copy.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the two scenes in code, with the values an inspector would hold: scene 0 the splash,
/// scene 1 the game.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Scenes[0] = Splash;
		Engine.Scenes[1] = Game;
	}

	static void Splash()
	{
		new GameObject("Camera").AddComponent<Camera>();
		new GameObject("PreLoader").AddComponent<PreLoader>().banner = new GameObject("banner").AddComponent<GUITexture>();
	}

	static void Game()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<TakeScreenshot>();
		camera.AddComponent<CameraSwapping>();
		new GameObject("Main").AddComponent<Main>().URL_RATE = "https://example.com/rate";
		GUIManager gui = new GameObject("GUIManager").AddComponent<GUIManager>();
		// GetFields with no flags returns only public fields. Each GUITexture or GUIText field
		// gets its own object named after the field, and the host's "shows" output prints those
		// names.
		foreach (FieldInfo field in typeof(GUIManager).GetFields())
		{
			if (field.FieldType == typeof(GUITexture))
			{
				field.SetValue(gui, new GameObject(field.Name).AddComponent<GUITexture>());
			}
			else if (field.FieldType == typeof(GUIText))
			{
				field.SetValue(gui, new GameObject(field.Name).AddComponent<GUIText>());
			}
		}
		new GameObject("InputManager").AddComponent<InputManager>();
		new GameObject("Preferences").AddComponent<Preferences>();
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		sound.Menu = new GameObject("Menu").AddComponent<AudioSource>();
		sound.Level = new GameObject("Level").AddComponent<AudioSource>();
		LevelManager level = new GameObject("LevelManager").AddComponent<LevelManager>();
		level.player = PlayerCar();
		// The wreck becomes a prefab before the enemies are built, so each enemy's RagCar points
		// at it. Instantiate remaps only references that lie inside the copied hierarchy, so every
		// enemy copy still points at this one original.
		GameObject wreck = new GameObject("Wreck");
		wreck.AddComponent<RagDestruction>();
		wreck.AddComponent<Rigidbody>();
		Engine.Prefab(wreck);
		level.enemys = new GameObject[] { EnemyCar("Enemy1", wreck), EnemyCar("Enemy2", wreck) };
		level.add_coin = Pickup("Coin");
		level.add_clock = Pickup("Clock");
		level.add_sack = Pickup("Sack");
		// Each pattern splits the lanes at x -4, 0 and 4 between enemy cars and add-on spots.
		level.callArray = new CallArray[] {
			new CallArray { enemy_position = new float[] { -4f, 0f }, addcall_position = new float[] { 4f } },
			new CallArray { enemy_position = new float[] { 0f, 4f }, addcall_position = new float[] { -4f } },
			new CallArray { enemy_position = new float[] { -4f, 4f }, addcall_position = new float[] { 0f } },
			new CallArray { enemy_position = new float[] { 4f }, addcall_position = new float[] { -4f, 0f } }
		};
		// Road and Road1 sit 265 units apart along z and use the same acceleration.
		GameObject road = Child("Road", null, new Vector3(0f, -3f, 0f));
		Road piece = road.AddComponent<Road>();
		piece.roadcontroller = road.AddComponent<CharacterController>();
		piece.speedAcceleration = 20f;
		GameObject road1 = Child("Road1", null, new Vector3(0f, -3f, 265f));
		Road1 piece1 = road1.AddComponent<Road1>();
		piece1.roadcontroller = road1.AddComponent<CharacterController>();
		piece1.speedAcceleration = 20f;
		Child("Comet", null, new Vector3(-15f, 5f, 0f)).AddComponent<Movingcommet>();
	}

	/// <summary>
	/// Position is set after parenting and is a world position, because Transform.position
	/// subtracts the parent's position.
	/// </summary>
	static GameObject Child(string name, GameObject parent, Vector3 position)
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null)
		{
			gameObject.transform.parent = parent.transform;
		}
		gameObject.transform.position = position;
		return gameObject;
	}

	/// <summary>
	/// The tag goes on the box's own child object. Size is the full extent, and Engine's overlap
	/// test compares twice the centre distance with the summed sizes, so two 2x2x4 boxes touch when
	/// their centres are less than 4 apart in z.
	/// </summary>
	static BoxCollider Box(string name, GameObject parent, string tag, Vector3 size)
	{
		BoxCollider box = Child(name, parent, Vector3.zero).AddComponent<BoxCollider>();
		box.gameObject.tag = tag;
		box.size = size;
		return box;
	}

	static GameObject PlayerCar()
	{
		GameObject car = new GameObject("Player");
		Player player = car.AddComponent<Player>();
		player.controller = car.AddComponent<CharacterController>();
		player.motor_sound = Child("motor_sound", car, Vector3.zero).AddComponent<AudioSource>();
		player.CheckTime = 30f;
		BoxCollider scanner = Box("HitScanner", car, "Player", new Vector3(2f, 2f, 4f));
		// Engine sends trigger messages only for pairs where at least one box is a trigger. Enemy
		// bodies and pickup boxes are not triggers, so they meet the player only through this
		// scanner.
		scanner.isTrigger = true;
		scanner.gameObject.AddComponent<PlayerHitScanner>().player = player;
		Child("Shadow", car, Vector3.zero).AddComponent<Projetor>().target = car.transform;
		// Prefab also removes motor_sound, HitScanner and Shadow from the live list.
		return Engine.Prefab(car);
	}

	static GameObject EnemyCar(string name, GameObject wreck)
	{
		GameObject car = new GameObject(name);
		Enemy enemy = car.AddComponent<Enemy>();
		enemy.controller = car.AddComponent<CharacterController>();
		enemy.RagCar = wreck;
		Box("Body", car, "Enemy", new Vector3(2f, 2f, 4f));
		return Engine.Prefab(car);
	}

	/// <summary>
	/// The tag doubles as the object's name and, through Box, as the body's tag, for example "Coin"
	/// and "CoinBody".
	/// </summary>
	static GameObject Pickup(string tag)
	{
		GameObject pickup = new GameObject(tag);
		PowerUp powerUp = pickup.AddComponent<PowerUp>();
		powerUp.controller = pickup.AddComponent<CharacterController>();
		powerUp.speedAcceleration = 5f;
		Box(tag + "Body", pickup, tag, new Vector3(1f, 1f, 1f));
		return Engine.Prefab(pickup);
	}
}
