using System;
using System.Collections.Generic;
using UnityEngine;

// The engine's state is static, as in the engine: one test at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for a test: a fresh level with no input, the objects its scene would
/// hold, and the frames' messages. Every object made here goes when the test ends.
/// </summary>
public abstract class Scene : IDisposable {
	readonly List<GameObject> objects = new List<GameObject> ();

	protected Scene () {
		Application.LoadLevel (1);
		Application.hasQuit = false;
		Input.Clear ();
		Time.timeScale = 1;
	}

	public void Dispose () {
		foreach (GameObject go in objects)
			UnityEngine.Object.Destroy (go);
	}

	protected GameObject Make (string name, string tag = "Untagged", string layer = "Default") {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.layer = LayerMask.NameToLayer (layer);
		objects.Add (go);
		return go;
	}

	protected void Send (string message, object value = null) {
		foreach (GameObject go in objects.ToArray ())
			go.SendMessage (message, value);
	}

	/// <summary>One frame: time moves on, Update and OnGUI are sent, and the frame's input ends.</summary>
	protected void Frame (float deltaTime = 0.1f) {
		Time.deltaTime = deltaTime;
		Time.timeSinceLevelLoad += deltaTime;
		Send ("Update");
		Send ("OnGUI");
		Input.Clear ();
	}

	/// <summary>A left click at a point given as GUI rects give it, y from the top.</summary>
	protected static void ClickAt (float x, float y) {
		Input.mousePosition = new Vector3 (x, Screen.height - y, 0);
		Input.mouseButtonsDown.Add (0);
	}

	/// <summary>The player as the level's scene holds it, with a MouseLook camera child.</summary>
	protected GameObject MakePlayer () {
		GameObject go = Make ("Player");
		go.transform.position = new Vector3 (1, 0, 2);
		go.AddComponent<player> ();
		go.AddComponent<Recolectarllaves> ();
		go.AddComponent<CharacterController> ();
		go.AddComponent<CharacterMotor> ();
		Make ("Main Camera", "MainCamera").AddComponent<MouseLook> ().transform.parent = go.transform;
		return go;
	}

	protected static bool Alive (UnityEngine.Object o) { return o; }

	protected static void Hit (GameObject player, GameObject other) {
		player.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { gameObject = other });
	}

	protected static void Assert3 (Vector3 expected, Vector3 actual) {
		Xunit.Assert.Equal (expected.x, actual.x, 3);
		Xunit.Assert.Equal (expected.y, actual.y, 3);
		Xunit.Assert.Equal (expected.z, actual.z, 3);
	}
}
