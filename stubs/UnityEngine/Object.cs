// A stand-in for the Unity engine: objects, components and their hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// The engine's truth test: false for null and for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		/// <summary>
		/// Copies a GameObject with its children and components; fields that point into the copied
		/// hierarchy point at the copy. Awake runs on the copy's scripts at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(null, copies);
			foreach (Object o in copies.Values)
			{
				if (o is Component && !(o is Transform))
				{
					for (Type type = o.GetType(); type != typeof(Component); type = type.BaseType)
					{
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if (field.GetValue(o) is Object target && copies.TryGetValue(target, out Object mapped))
							{
								field.SetValue(o, mapped);
							}
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in copies.Values)
			{
				if (o is MonoBehaviour script)
				{
					Engine.Send(script, "Awake");
				}
			}
			return copy;
		}

		/// <summary>
		/// The GameObject leaves the scene with its children at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroying.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.Attach(new Transform());
			Engine.live.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)this.components[0]; }
		}

		public T GetComponent<T>()
		{
			foreach (Component component in this.components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Awake runs at once, except while a scene is built.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = this.Attach(new T());
			if (!Engine.building && component is MonoBehaviour script)
			{
				Engine.Send(script, "Awake");
			}
			return component;
		}

		T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(this.name) { tag = this.tag };
			copies[this] = copy;
			copies[this.transform] = copy.transform;
			if (parent != null)
			{
				copy.transform.parent = parent;
			}
			copy.transform.localPosition = this.transform.localPosition;
			copy.transform.localRotation = this.transform.localRotation;
			foreach (Component component in this.components)
			{
				if (!(component is Transform))
				{
					copies[component] = copy.Attach(component.Clone());
				}
			}
			foreach (Transform child in this.transform.children)
			{
				child.gameObject.Copy(copy.transform, copies);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			return (Component)this.MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	/// <summary>
	/// A child's position follows its parent's; rotations hold Euler angles and do not turn
	/// positions (there is no renderer).
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;

		public Quaternion localRotation;

		Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				Vector3 world = this.position;
				this.parentTransform = value;
				value.children.Add(this);
				this.position = world;
			}
		}

		public Vector3 position
		{
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.localPosition; }
			set { this.localPosition = this.parentTransform == null ? value : value - this.parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return this.localRotation; }
			set { this.localRotation = value; }
		}

		public void Rotate(float x, float y, float z)
		{
			this.localRotation.eulerAngles += new Vector3(x, y, z);
		}

		public void Translate(float x, float y, float z)
		{
			this.localPosition += new Vector3(x, y, z);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
