// Stand-in for the Unity engine's services, not the engine itself: time, input, screen, camera,
// rendering, sound, preferences and logging, with only what the game's scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// A fixed, settable step, unlike Unity, where deltaTime is read-only and measures the last
		/// frame.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public static class Application {
		public static int targetFrameRate;
		public static string identifier = "";

		public static void OpenURL (string url) {
			// Only logs the address, unlike Unity, which opens it.
			Debug.Log ("open URL: " + url);
		}
	}

	public static class Screen {
		public static int width = 1080, height = 1920;
	}

	// The host sets the mouse position and button before each frame.
	public static class Input {
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		public static bool mouseButton;
		internal static bool lastMouseButton;

		/// <summary>
		/// The button argument is ignored here, unlike Unity, which reports the button asked for.
		/// </summary>
		public static bool GetMouseButton (int button) {
			return mouseButton;
		}

		public static bool GetMouseButtonDown (int button) {
			return mouseButton && !lastMouseButton;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static void InitState (int seed) {
			random = new System.Random (seed);
		}

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class MeshRenderer : Renderer {
	}

	// Orthographic.
	public class Camera : Component {
		public float orthographicSize = 5, nearClipPlane = 0.3f;

		public Vector3 ScreenToWorldPoint (Vector3 point) {
			// Ignores the camera's rotation, unlike Unity.
			Vector3 world = transform.position + (point - new Vector3 (Screen.width / 2f, Screen.height / 2f, 0)) * (2 * orthographicSize / Screen.height);
			world.z = transform.position.z + point.z;
			return world;
		}
	}

	public class AudioClip : Object {
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			if (AudioListener.volume > 0) {
				Debug.Log ("sound: " + clip.name);
			}
		}
	}

	// Kept in a small text file, written on each Set, so that progress survives a restart.
	public static class PlayerPrefs {
		public static string path = "prefs.txt";

		static Dictionary<string, string> read () {
			Dictionary<string, string> values = new Dictionary<string, string> ();
			if (File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path).Where (l => l.Contains ('='))) {
					values [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
				}
			}
			return values;
		}

		public static string GetString (string key) {
			return read ().TryGetValue (key, out string value) ? value : "";
		}

		public static int GetInt (string key) {
			return int.TryParse (GetString (key), out int value) ? value : 0;
		}

		public static void SetString (string key, string value) {
			Dictionary<string, string> values = read ();
			values [key] = value;
			File.WriteAllLines (path, values.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString ());
		}
	}
}
