// A stand-in for the Unity engine: the built-in components that the scripts use.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>
	/// A box of the given size around its transform's position.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// Move adds the motion to the position; it takes part in no collision.
	/// </summary>
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			this.transform.position += motion;
		}
	}

	/// <summary>
	/// Its velocity moves the body every frame: no gravity, no collision response.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public Vector3 angularVelocity;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			this.isPlaying = true;
		}

		public void Stop()
		{
			this.isPlaying = false;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text = "";

		public Vector2 pixelOffset;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// The scene's camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in Engine.live)
				{
					if (gameObject.tag == "MainCamera")
					{
						return gameObject.GetComponent<Camera>();
					}
				}
				return null;
			}
		}
	}
}
