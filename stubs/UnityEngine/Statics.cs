// Stand-in for the Unity 4 engine's static services and small types that Yeti Crash calls.
// Fields in PascalCase are host-side: play/ and the tests set them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { IPhonePlayer, Android, WindowsEditor }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Time {
		public static float timeSinceLevelLoad;
		/// <summary>
		/// Both give the fixed Engine.Step every frame, where Unity measures the real frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.Step; } }
		public static float smoothDeltaTime { get { return Engine.Step; } }
	}

	public static class Input {
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static Touch[] Touches = new Touch[0];
		public static bool MouseHeld, MouseDown, MouseUp;
		public static KeyCode KeyDown;

		public static int touchCount { get { return Touches.Length; } }

		public static Touch GetTouch(int index) {
			return Touches[index];
		}

		public static bool GetMouseButtonDown(int button) {
			// The button number is ignored, so every button reads the same state, unlike Unity.
			return MouseDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return MouseUp;
		}

		// Fire1: a finger on the screen or the mouse held.
		public static bool GetButton(string name) {
			return MouseHeld || Touches.Length > 0;
		}

		public static bool GetKeyDown(KeyCode key) {
			return KeyDown == key;
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
		public static bool isEditor;
		public static string persistentDataPath = ".";
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool Quitting;

		public static void LoadLevel(int index) {
			Engine.loading = index;
		}

		public static void LoadLevel(string name) {
			Engine.loading = name;
		}

		public static void Quit() {
			Quitting = true;
		}
	}

	// Text assets are the files under Root; prefabs and sprite sheets are what the host registered;
	// any other sprite is a blank placeholder named after its path.
	public static class Resources {
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Dictionary<string, Sprite[]> Sheets = new Dictionary<string, Sprite[]>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static T Load<T>(string path) where T : Object {
			if (typeof(T) == typeof(TextAsset)) {
				return LoadAll<T>(Path.GetDirectoryName(path)).FirstOrDefault(t => t.name == Path.GetFileName(path));
			}
			if (typeof(T) == typeof(Sprite)) {
				return new Sprite { name = path } as T;
			}
			return prefabs.TryGetValue(path, out GameObject prefab) ? prefab.GetComponent(typeof(T)) as T ?? prefab as T : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object {
			if (typeof(T) == typeof(Sprite)) {
				return Sheets.TryGetValue(path, out Sprite[] sheet) ? sheet as T[] : new T[0];
			}
			string folder = Path.Combine(Root, path);
			if (typeof(T) != typeof(TextAsset) || !Directory.Exists(folder)) {
				return new T[0];
			}
			return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => new TextAsset { name = Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) } as T).ToArray();
		}
	}

	public static class PlayerPrefs {
		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		private static Dictionary<string, string> Read() {
			return File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key, int defaultValue) {
			return Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static bool isDebugBuild;

		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("ERROR " + message);
		}
	}

	public static class GUI {
		public static string Pressed;

		public static bool Button(Rect position, string text) {
			// Nothing is drawn and the rectangle is ignored. This returns true only on a frame
			// where the host's pressed text equals this text, while Unity tests for a click inside
			// the rectangle.
			return Pressed == text;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen {
		public static int width = 640;
		public static int height = 960;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Mathf {
		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static float Clamp01(float f) {
			return Math.Clamp(f, 0, 1);
		}

		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}

		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}

	public static class Random {
		private static System.Random _random = new System.Random();

		public static float Range(float min, float max) {
			// The maximum is never returned here, as NextDouble stays below 1, while Unity's float
			// Range can return it.
			return min + (float)_random.NextDouble() * (max - min);
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(); } }

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float f) {
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01(t);
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D {
		// With a zero direction: the collider under the point that is nearest the camera.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			// Any direction is treated as zero, so only colliders containing the origin count,
			// unlike Unity, which casts along the direction.
			return new RaycastHit2D {
				collider = Engine.Live().OfType<Collider2D>().Where(c => c.Contains(origin, Vector2.zero)).OrderBy(c => c.transform.position.z).FirstOrDefault()
			};
		}
	}
}
