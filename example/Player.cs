/*
 * Runs the levels in place of the Unity player. Boot sets the screen size, rebuilds the engine and
 * level table, and loads the level named on the command line. Main then hands each line of
 * standard input to Command until input ends. Command turns a line into frames of simulated
 * touches, key presses, gyro attitude or tracking changes, sending each frame through Frame, which
 * feeds Input and then runs Engine.Frame; show prints what the last frame left in GUI, GL and the
 * scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start, in the Unity player's place: builds a level, runs its frames and feeds them the typed
/// input, a command a line, and prints what the screen shows.
/// </summary>
public static class Player
{
	/// <summary>
	/// These are the keys held during frames; the array stays empty except while a key command
	/// runs.
	/// </summary>
	static KeyCode[] keys = new KeyCode[0];

	public static void Main(string[] args)
	{
		// Width and height are read only when both are given, so a lone second argument is ignored
		// and the screen stays 800×480.
		Boot(int.Parse(args[0]), args.Length > 2 ? int.Parse(args[1]) : 800, args.Length > 2 ? int.Parse(args[2]) : 480);
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	public static void Boot(int level, int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		Engine.Reset();
		Levels.Register();
		Engine.Load(level);
	}

	// One frame with these fingers down, in GUI pixels from the top left.
	static void Frame(params Vector2[] fingers)
	{
		// Input takes pixels from the bottom left, so y is flipped: on a 480-pixel screen, a
		// finger at y 100 arrives at 380.
		Input.Feed(fingers.Select(f => new Vector2(f.x, Screen.height - f.y)).ToArray(), keys);
		Engine.Frame();
	}

	// The fingers lift: a frame in which their touches end, and one after it.
	static void Lift()
	{
		Frame();
		Frame();
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Numbers are read in the invariant culture, and a word that isn't a number becomes 0.
		float[] n = words.Skip(1).Select(w => { float v; float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out v); return v; }).ToArray();
		// With i running from 0 to steps, both ends are included, so drag 0 0 100 0 gives 11
		// frames at x 0, 10, …, 100.
		int steps = n.Length > 4 ? (int)n[4] : 10;
		switch (words[0])
		{
			case "frames":
				for (int i = 0; i < n[0]; i++) Frame();
				break;
			case "tap":
				Frame(new Vector2(n[0], n[1]));
				Lift();
				break;
			case "hold":
				for (int i = 0; i < n[2]; i++) Frame(new Vector2(n[0], n[1]));
				Lift();
				break;
			case "drag":
				for (int i = 0; i <= steps; i++) Frame(new Vector2(n[0] + (n[2] - n[0]) * i / steps, n[1] + (n[3] - n[1]) * i / steps));
				Lift();
				break;
			case "pinch":
				for (int i = 0; i <= steps; i++)
				{
					// The spread moves from n[2] to n[3] around the centre: pinch 400 240 100 300
					// starts with fingers at 350 and 450.
					float half = (n[2] + (n[3] - n[2]) * i / steps) / 2;
					Frame(new Vector2(n[0] - half, n[1]), new Vector2(n[0] + half, n[1]));
				}
				Lift();
				break;
			case "key":
				// n[0] is the key's name read as a number, so the frame count is the third word,
				// or 1 if it is absent; an unknown key name makes Enum.Parse throw.
				keys = new KeyCode[] { (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true) };
				for (int i = 0; i < (n.Length > 1 ? n[1] : 1); i++) Frame();
				keys = new KeyCode[0];
				break;
			case "gyro":
				Input.gyro.attitude = Quaternion.Euler(n[0], n[1], n[2]);
				break;
			case "found":
			case "lost":
				foreach (DefaultTrackableEventHandler target in UnityEngine.Object.FindObjectsOfType(typeof(DefaultTrackableEventHandler)))
					target.SetTracked(words[0] == "found");
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevel);
		if (Camera.main) Console.WriteLine("camera at " + Camera.main.transform.position);
		foreach (string drawn in GUI.drawn) Console.WriteLine("gui " + drawn);
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
			if (t.enabled)
				Console.WriteLine("guitexture " + t.name + " texture " + t.texture.name + " at " + (Vector2)t.transform.position + " scale " + (Vector2)t.transform.localScale + " inset " + t.pixelInset + " alpha " + t.color.a.ToString("0.##"));
		foreach (string line in GL.lines) Console.WriteLine(line);
		foreach (Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
			if (r.enabled)
				Console.WriteLine("renderer " + r.name + " material " + r.material.name + " alpha " + r.material.color.a.ToString("0.##") + " scale " + r.transform.localScale);
		foreach (AudioSource s in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
			if (s.isPlaying) Console.WriteLine("sound " + s.name + " playing");
	}
}
