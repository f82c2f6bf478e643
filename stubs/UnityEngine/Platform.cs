// A stand-in for the Unity engine: input, screen, application, log and PlayerPrefs. The host sets
// the input through Engine; the application's calls are recorded in Engine.Records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return,
		Escape,
		LeftArrow,
		RightArrow,
		A,
		D,
		F9
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 position;
	}

	/// <summary>
	/// Keys down and up, the mouse button and touches hold for the frame they are given in.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		internal static readonly List<Touch> began = new List<Touch>();

		internal static bool mouseDown;

		public static Vector3 mousePosition { get; internal set; }

		public static Vector3 acceleration { get; internal set; }

		public static int touchCount
		{
			get { return began.Count; }
		}

		public static Touch[] touches
		{
			get { return began.ToArray(); }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyDown(string name)
		{
			return down.Contains(Enum.Parse<KeyCode>(name, true));
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public static class Screen
	{
		public static int width = 640;

		public static int height = 960;

		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public static class Application
	{
		/// <summary>
		/// Set by the host before a scene loads.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// A blank 1x1 PNG: there is no renderer.
		/// </summary>
		static readonly byte[] blank = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 1, 0, 0, 0, 1, 8, 0, 0, 0, 0, 58, 126, 155, 85, 0, 0, 0, 10, 73, 68, 65, 84, 120, 156, 99, 96, 0, 0, 0, 2, 0, 1, 72, 175, 164, 113, 0, 0, 0, 0, 73, 69, 78, 68, 174, 66, 96, 130 };

		public static void Quit()
		{
			Engine.Records.Add("quit");
		}

		public static void OpenURL(string url)
		{
			Engine.Records.Add("opened " + url);
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.loading = index;
		}

		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, blank);
			Engine.Records.Add("screenshot " + filename);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Records.Add("log " + message);
		}

		public static void LogWarning(object message)
		{
			Engine.Records.Add("warning " + message);
		}

		public static void LogError(object message)
		{
			Engine.Records.Add("error " + message);
		}
	}

	/// <summary>
	/// Keeps its values as key=value lines in PlayerPrefs.txt in the working folder, read at first
	/// use there and written on each SetInt.
	/// </summary>
	public static class PlayerPrefs
	{
		static string path;

		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				string file = Path.GetFullPath("PlayerPrefs.txt");
				if (file != path)
				{
					path = file;
					values = new Dictionary<string, int>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							string[] pair = line.Split('=');
							values[pair[0]] = int.Parse(pair[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
