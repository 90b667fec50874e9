// Stands in for Unity's engine so that these scripts run here: the frame loop, levels, time, input,
// physics, resources and the device's services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The player's frame loop: what Unity does between the scripts' messages.
	public static class Engine
	{
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static int levelToLoad = -1;

		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			levelToLoad = -1;
			Time.time = 0;
			GUIUtility.hotControl = 0;
			Input.Feed(new Vector2[0], new KeyCode[0]);
		}

		// Destroys all but the DontDestroyOnLoad objects and builds the level registered under that number.
		public static void Load(int level)
		{
			foreach (GameObject g in objects.Where(g => !g.keep && g.transform.parent == null).ToList()) Remove(g);
			Application.loadedLevel = level;
			Console.WriteLine("level " + level + " loaded");
			levels[level]();
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			Component c = o as Component;
			if (c != null) c.gameObject.components.Remove(c);
			GameObject g = o as GameObject;
			if (g == null) return;
			foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
			g.transform.parent = null;
			objects.Remove(g);
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Send("Awake", s => !s.awoken, s => s.awoken = true);
			Send("Start", s => s.enabled && !s.started, s => s.started = true);
			Send("Update", s => s.enabled && s.started, null);
			Send("LateUpdate", s => s.enabled && s.started, null);
			GL.lines.Clear();
			Send("OnPostRender", s => s.enabled && s.started && s.gameObject.GetComponent<Camera>() != null, null);
			GUI.BeginFrame();
			Send("OnGUI", s => s.enabled && s.started, null);
			GUI.EndFrame();
			foreach (Object o in destroyQueue.ToList()) Remove(o);
			destroyQueue.Clear();
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				Load(level);
			}
		}

		// Calls the message by name on the scripts of active objects, in the order they were built.
		static void Send(string message, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> mark)
		{
			foreach (MonoBehaviour s in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				if (s.destroyed || !s.gameObject.active || !when(s)) continue;
				if (mark != null) mark(s);
				MethodInfo m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m == null) continue;
				if (message == "OnGUI") GUI.BeginScript();
				m.Invoke(s, null);
			}
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at a thirtieth of a second per frame in this stub, whereas Unity measures each
		/// frame's real duration.
		/// </summary>
		public static float deltaTime = 1 / 30f;
		public static float time;
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Fixed to Android here unless a caller changes it, while Unity reports the platform the
		/// player actually runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void LoadLevel(int level) { Engine.levelToLoad = level; }
		/// <summary>
		/// OpenURL and Quit only print a line in this stub, where Unity opens the URL and closes
		/// the application.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
		public static void Quit() { Console.WriteLine("quit"); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static bool showCursor = true;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape, Menu, UpArrow, DownArrow, LeftArrow, RightArrow, Q, A }

	public class Gyroscope
	{
		public bool enabled;
		// The phone is a device: this holds the attitude that the start sets.
		public Quaternion attitude = Quaternion.identity;
	}

	public static class Input
	{
		public static Touch[] touches { get; private set; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get; private set; }
		public static readonly Gyroscope gyro = new Gyroscope();
		static KeyCode[] keys = new KeyCode[0], lastKeys = new KeyCode[0];

		// The device's part: the fingers on the screen this frame (pixels from the bottom left) and
		// the keys held. A finger that was there last frame and is gone now ends this frame.
		public static void Feed(Vector2[] fingers, KeyCode[] held)
		{
			Touch[] last = touches ?? new Touch[0];
			List<Touch> now = new List<Touch>();
			for (int i = 0; i < fingers.Length; i++)
			{
				Touch t = new Touch { fingerId = i, position = fingers[i], deltaTime = Time.deltaTime, phase = TouchPhase.Began };
				int before = Array.FindIndex(last, o => o.fingerId == i && o.phase != TouchPhase.Ended);
				if (before >= 0)
				{
					t.deltaPosition = t.position - last[before].position;
					t.phase = t.deltaPosition.sqrMagnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
				}
				now.Add(t);
			}
			foreach (Touch o in last.Where(o => o.fingerId >= fingers.Length && o.phase != TouchPhase.Ended))
				now.Add(new Touch { fingerId = o.fingerId, position = o.position, deltaTime = Time.deltaTime, phase = TouchPhase.Ended });
			touches = now.ToArray();
			// A touch drives the mouse, as on a phone.
			if (touchCount > 0) mousePosition = touches[0].position;
			lastKeys = keys;
			keys = held;
		}

		static bool Mouse(TouchPhase phase) { return touchCount > 0 && touches[0].fingerId == 0 && touches[0].phase == phase; }
		/// <summary>
		/// Both this and GetMouseButtonUp ignore the button number and read the first finger,
		/// unlike Unity, which tells buttons 0, 1 and 2 apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return Mouse(TouchPhase.Began); }
		public static bool GetMouseButtonUp(int button) { return Mouse(TouchPhase.Ended); }
		internal static bool mouseHeld { get { return touchCount > 0 && touches[0].phase != TouchPhase.Ended; } }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
		public static bool anyKey { get { return keys.Length > 0 || mouseHeld; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return SphereCast(ray, 0, out hit, distance); }

		// Sweeps the ray against each collider's box grown by the radius. As in Unity, a ray that
		// starts inside or on a box does not hit it.
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				// Each collider is taken as a box from its transform's position and local scale,
				// ignoring rotation and the collider's own shape, unlike Unity, which casts
				// against the real collider geometry.
				Vector3 p = c.transform.position, s = c.transform.localScale;
				float[] center = { p.x, p.y, p.z }, half = { Math.Abs(s.x) / 2 + radius, Math.Abs(s.y) / 2 + radius, Math.Abs(s.z) / 2 + radius };
				float near = float.MinValue, far = float.MaxValue;
				int axis = 0;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0) { if (Math.Abs(o[i] - center[i]) >= half[i]) far = -1; continue; }
					float t1 = (center[i] - half[i] - o[i]) / d[i], t2 = (center[i] + half[i] - o[i]) / d[i];
					if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= 1e-4f || near > far || near > distance || near >= hit.distance) continue;
				float[] n = new float[3];
				n[axis] = d[axis] > 0 ? -1 : 1;
				hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near, normal = new Vector3(n[0], n[1], n[2]) };
			}
			return hit.collider != null;
		}
	}

	public static class Resources
	{
		// Reads Resources/<folder>/ under the working directory: images as Texture2D, .bytes and .txt as TextAsset.
		public static Object[] LoadAll(string folder)
		{
			string dir = Path.Combine(Directory.GetCurrentDirectory(), "Resources", folder);
			List<Object> found = new List<Object>();
			if (!Directory.Exists(dir)) return found.ToArray();
			foreach (string file in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
			{
				string ext = Path.GetExtension(file).ToLowerInvariant();
				Object asset;
				if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
				{
					Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB24, false);
					tex.LoadImage(File.ReadAllBytes(file));
					asset = tex;
				}
				else if (ext == ".bytes" || ext == ".txt") asset = new TextAsset(File.ReadAllBytes(file));
				else continue;
				asset.name = Path.GetFileNameWithoutExtension(file);
				found.Add(asset);
			}
			return found.ToArray();
		}

		/// <summary>
		/// Does nothing in this stub, whereas Unity frees assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		static string last;

		// Like the console's Collapse, a message that repeats the one before is not printed again.
		public static void Log(object message)
		{
			if (message.ToString() == last) return;
			last = message.ToString();
			Console.WriteLine(last);
		}

		public static void LogError(object message) { Console.WriteLine("error: " + message); }
		/// <summary>
		/// Draws nothing here, while Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum iPhoneMovieControlMode { Full }
	public enum iPhoneMovieScalingMode { AspectFit }

	public static class iPhoneUtils
	{
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode)
		{
			Console.WriteLine("play movie " + path);
		}
	}
}
