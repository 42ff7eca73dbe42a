// A stand-in for the Unity engine, not the engine: its static services. The host sets Input, Time
// and Screen; Application, Gizmos and GUI record what the scripts asked for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool hasQuit;

		public static void LoadLevel (int index) { Load (index, null); }
		public static void LoadLevel (string name) { Load (-1, name); }

		/// <summary>As a level load does: every object not kept by DontDestroyOnLoad goes, and the level's time starts again.</summary>
		static void Load (int index, string name) {
			loadedLevel = index;
			loadedLevelName = name;
			foreach (GameObject go in GameObject.scene.Where (g => !g.kept && g.transform.parent == null).ToArray ())
				Object.Destroy (go);
			Time.timeSinceLevelLoad = 0;
		}

		public static void Quit () { hasQuit = true; }
	}

	public static class Time {
		public static float deltaTime, timeSinceLevelLoad, timeScale = 1;
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	public enum KeyCode { A, D, E, S, W, UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

	public static class Input {
		// Keys held, keys and mouse buttons pressed this frame, and buttons pressed this frame.
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> (), keysDown = new HashSet<KeyCode> ();
		public static readonly HashSet<int> mouseButtonsDown = new HashSet<int> ();
		public static readonly HashSet<string> buttonsDown = new HashSet<string> ();
		/// <summary>In pixels, y counted up from the bottom.</summary>
		public static Vector3 mousePosition;

		public static bool GetKey (KeyCode key) { return keys.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return mouseButtonsDown.Contains (button); }
		public static bool GetButtonDown (string buttonName) { return buttonsDown.Contains (buttonName); }

		/// <summary>The host's call to end a frame's input.</summary>
		public static void Clear () {
			keys.Clear (); keysDown.Clear (); mouseButtonsDown.Clear (); buttonsDown.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class LayerMask {
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", null, null, null };

		/// <summary>The built-in layers first; a name not met before takes the next free layer, as the project's settings would hold it.</summary>
		public static int NameToLayer (string layerName) {
			if (!layers.Contains (layerName)) layers.Add (layerName);
			return layers.IndexOf (layerName);
		}
	}

	public class GUIStyle {
	}

	public static class GUI {
		public delegate void WindowFunction (int id);

		/// <summary>True when the left mouse button goes down inside position, whose y counts from the top.</summary>
		public static bool Button (Rect position, string text) {
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			func (id);
			return clientRect;
		}

		public static void Label (Rect position, string text) { }
	}

	public static class Gizmos {
		public static string lastIcon;
		public static Vector3 lastIconPosition;

		public static void DrawIcon (Vector3 center, string name) { lastIcon = name; lastIconPosition = center; }
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) { }
	}

	public class HideInInspector : Attribute { }

	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent (Type type) { }
	}
}
