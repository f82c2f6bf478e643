/*
 * Sets a 640x960 screen and, given "--platform NAME", the platform, then registers the scenes,
 * loads scene 0 and reads standard input one line at a time. Each line's first word feeds Engine
 * an input and runs one or more frames, or lists every live object's position. After each handled
 * command it prints a status line with the frame count, the main and level states, the enabled GUI
 * textures and texts, the playing audio sources and the records gathered since the last line, then
 * clears those records. A "quit" record or the end of input stops the loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The start: does the engine's part. Reads one command a line and prints one line after each.
Screen.width = 640;
Screen.height = 960;
if (args.Length == 2 && args[0] == "--platform")
{
	Application.platform = Enum.Parse<RuntimePlatform>(args[1]);
}
Scenes.Register();
Engine.Load(0);
bool quit = false;
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "";
	// Parses with the invariant culture, so "1.5" reads the same in every locale.
	float Number(int index) => float.Parse(words[index], CultureInfo.InvariantCulture);
	// Ignores case, so "f9" and "F9" both give KeyCode.F9.
	KeyCode Key() => Enum.Parse<KeyCode>(words[1], true);
	switch (command)
	{
	case "frames":
		for (int i = (int)Number(1); i > 0; i--)
		{
			Engine.Frame();
		}
		break;
	case "tap":
		Engine.Tap(Number(1), Number(2));
		Engine.Frame();
		break;
	case "touch":
		Engine.BeginTouch(Number(1), Number(2));
		Engine.Frame();
		break;
	case "press":
		// Down and up go in separate frames because Frame clears the input it was given at its
		// end.
		Engine.KeyDown(Key());
		Engine.Frame();
		Engine.KeyUp(Key());
		Engine.Frame();
		break;
	case "hold":
		Engine.KeyDown(Key());
		Engine.Frame();
		break;
	case "release":
		Engine.KeyUp(Key());
		Engine.Frame();
		break;
	case "tilt":
		Engine.Tilt(Number(1));
		Engine.Frame();
		break;
	case "look":
		foreach (GameObject gameObject in Engine.Objects)
		{
			Console.WriteLine("  " + gameObject.name + " " + gameObject.transform.position);
		}
		break;
	default:
		Console.WriteLine("commands: frames N, tap X Y, touch X Y, press KEY, hold KEY, release KEY, tilt X, look");
		// Skips the status line, so an empty or unknown command prints only the usage.
		continue;
	}
	List<string> shows = new List<string>();
	List<string> playing = new List<string>();
	foreach (GameObject gameObject in Engine.Objects)
	{
		GUITexture texture = gameObject.GetComponent<GUITexture>();
		GUIText text = gameObject.GetComponent<GUIText>();
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		if (texture && texture.enabled)
		{
			shows.Add(gameObject.name);
		}
		if (text && text.enabled)
		{
			shows.Add(gameObject.name + " \"" + text.text + "\"");
		}
		if (audio && audio.isPlaying)
		{
			playing.Add(gameObject.name);
		}
	}
	// Read before Records is cleared, since Application.Quit only adds a "quit" record.
	quit = Engine.Records.Contains("quit");
	// With no live Main the states print as "-".
	Console.WriteLine("frame " + Time.frameCount
		+ " | " + (Main.Instance ? Main.Instance.mainstate + " " + LevelManager.Instance.levelstate : "-")
		+ " | shows " + string.Join(", ", shows)
		+ " | playing " + string.Join(", ", playing)
		+ " | " + string.Join(", ", Engine.Records));
	Engine.Records.Clear();
}
