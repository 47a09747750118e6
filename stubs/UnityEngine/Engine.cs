// Stand-in for the Unity engine: the frame loop, scenes, time, input, screen, log and saved preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	// What the host (Unity's part) drives: the scene builders, one frame at a time, and what the GUI drew.
	public static class Host {
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static List<Drawn> drawn = new List<Drawn> ();
		public static List<GameObject> live = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		internal static int levelToLoad = -1;
		internal static HashSet<string> pressed = new HashSet<string> (), down = new HashSet<string> ();
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static Vector2? click, nextClick;

		public static void Reset () {
			live.Clear ();
			scenes.Clear ();
			drawn.Clear ();
			doomed.Clear ();
			levelToLoad = -1;
			pressed.Clear ();
			down.Clear ();
			axes.Clear ();
			click = nextClick = null;
			Physics.touching.Clear ();
			PlayerPrefs.prefs = null;
		}

		// A button pressed now is down in the next frame only; an axis holds its value; a click goes to the next frame.
		public static void Press (string button) { pressed.Add (button); }
		public static void Axis (string name, float value) { axes[name] = value; }
		public static void Click (float x, float y) { nextClick = new Vector2 (x, y); }

		// Takes a built object out of the frame loop, as a prefab.
		public static void Prefab (GameObject g) {
			live.Remove (g);
			foreach (Transform child in g.transform.children)
				Prefab (child.gameObject);
		}

		// Every object that DontDestroyOnLoad did not keep goes, then the host builds scene n.
		public static void Load (int level) {
			foreach (GameObject g in live.Where (g => g.transform.parent == null && !g.kept).ToList ())
				Kill (g);
			scenes[level] ();
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			down = pressed;
			pressed = new HashSet<string> ();
			click = nextClick;
			nextClick = null;
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (MonoBehaviour b in Behaviours ())
				b.Call ("Update");
			Physics.Triggers ();
			drawn.Clear ();
			foreach (MonoBehaviour b in Behaviours ()) {
				GUI.offset = Vector2.zero;
				b.Call ("OnGUI");
			}
			foreach (GameObject g in doomed.ToList ())
				Kill (g);
			doomed.Clear ();
			if (levelToLoad >= 0) {
				int level = levelToLoad;
				levelToLoad = -1;
				Load (level);
			}
		}

		static List<MonoBehaviour> Behaviours () {
			return live.SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
		}

		static void Kill (GameObject g) {
			g.destroyed = true;
			live.Remove (g);
			foreach (Transform child in g.transform.children.ToList ())
				Kill (child.gameObject);
		}
	}

	public static class Application {
		public static void LoadLevel (int index) { Host.levelToLoad = index; }
		public static bool CanStreamedLevelBeLoaded (int levelIndex) { return Host.scenes.ContainsKey (levelIndex); }
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Input {
		public static bool GetButtonDown (string buttonName) { return Host.down.Contains (buttonName); }
		public static float GetAxis (string axisName) { float v; return Host.axes.TryGetValue (axisName, out v) ? v : 0; }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	// Kept in memory and written to a plain file (key, tab, value a line) on each change.
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		internal static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string> ();
					if (File.Exists (path))
						foreach (string line in File.ReadAllLines (path))
							prefs[line.Split ('\t')[0]] = line.Substring (line.IndexOf ('\t') + 1);
				}
				return prefs;
			}
		}

		public static void SetInt (string key, int value) { SetString (key, value.ToString ()); }
		public static int GetInt (string key) { string v; return Prefs.TryGetValue (key, out v) ? int.Parse (v) : 0; }
		public static string GetString (string key, string defaultValue) { string v; return Prefs.TryGetValue (key, out v) ? v : defaultValue; }

		public static void SetString (string key, string value) {
			Prefs[key] = value;
			Save ();
		}

		public static void DeleteAll () {
			Prefs.Clear ();
			Save ();
		}

		static void Save () {
			File.WriteAllLines (path, Prefs.Select (p => p.Key + "\t" + p.Value));
		}
	}
}
