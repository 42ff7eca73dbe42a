// The example start: plays the engine's part for the game level on the stand-in in stubs/. It
// builds the objects the level's scene would hold, sends the engine's messages with scripted
// input, and prints what the game's own scripts do.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program {
	const int GameLevel = 4;
	/// <summary>
	/// These are the objects that Send reaches. A load clears the list, and until then destroyed
	/// objects stay in it but their SendMessage calls nothing.
	/// </summary>
	static readonly List<GameObject> level = new List<GameObject> ();

	static GameObject Make (string name, string tag, string layer) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		// A layer name not met before takes the next free index, so here "Door" gets 8 and
		// "killer" gets 9.
		go.layer = LayerMask.NameToLayer (layer);
		level.Add (go);
		return go;
	}

	static void Send (string message) {
		foreach (GameObject go in level.ToArray ())
			go.SendMessage (message);
	}

	/// <summary>
	/// Time moves on before Update. Input.Clear runs last and empties held keys too, so a key
	/// counts as held for one frame unless it is added again.
	/// </summary>
	static void Frame (float deltaTime) {
		Time.deltaTime = deltaTime;
		Time.timeSinceLevelLoad += deltaTime;
		Send ("Update");
		Send ("OnGUI");
		Input.Clear ();
	}

	/// <summary>Builds the level's objects and starts them; returns the player.</summary>
	static GameObject LoadGameLevel () {
		// Application.LoadLevel below destroys every root object not kept by DontDestroyOnLoad,
		// and the camera child goes with the player.
		level.Clear ();
		Application.LoadLevel (GameLevel);
		GameObject player = Make ("Player", "Player", "Default");
		player.AddComponent<player> ();
		player.AddComponent<Recolectarllaves> ();
		player.AddComponent<Steps> ();
		player.AddComponent<AudioSource> ();
		player.AddComponent<CharacterController> ();
		player.AddComponent<CharacterMotor> ();
		GameObject camera = Make ("Main Camera", "MainCamera", "Default");
		camera.transform.parent = player.transform;
		camera.AddComponent<Camera> ();
		camera.AddComponent<MouseLook> ();
		for (int i = 1; i <= 2; i++)
			Make ("Llave " + i, "Llave", "Default").AddComponent<Collider> ().isTrigger = true;
		Make ("Door", "Untagged", "Door").AddComponent<Collider> ();
		GameObject spike = Make ("Spiked Trap", "Spike", "killer");
		spike.AddComponent<Collider> ();
		spike.AddComponent<Animator> ();
		spike.AddComponent<SpikedTrap> ();
		// Start goes out only once every object exists.
		Send ("Start");
		return player;
	}

	static void Hit (GameObject player, string name) {
		// GameObject.Find skips destroyed and switched-off objects, so a name that is gone gives a
		// hit with a null gameObject.
		player.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { gameObject = GameObject.Find (name) });
	}

	static void Main () {
		Console.WriteLine ("Run 1: keys and the door");
		GameObject player = LoadGameLevel ();
		Input.keys.Add (KeyCode.W);
		Frame (0.1f);
		Console.WriteLine ("W held: footsteps playing = " + player.GetComponent<AudioSource> ().isPlaying);
		Hit (player, "Door");
		// A destroyed object converts to false, so !player is true once a level load has taken the
		// player.
		Console.WriteLine ("door hit with no key: level reloaded = " + !player);
		foreach (string key in new[] { "Llave 1", "Llave 2" }) {
			player.SendMessage ("OnTriggerEnter", GameObject.Find (key).GetComponent<Collider> ());
			Frame (0.1f);
			// Destroy takes the key out of the scene list, so Find returns null once the key is
			// collected.
			Console.WriteLine (key + " touched: keys counted = " + player.GetComponent<Recolectarllaves> ().LlavesEncontradas + ", key still there = " + (GameObject.Find (key) != null));
		}
		Hit (player, "Door");
		// LoadGameLevel already set level 4, so only !player shows whether the door reloaded it.
		Console.WriteLine ("door hit with two keys: level " + Application.loadedLevel + " reloaded = " + !player);

		Console.WriteLine ("Run 2: the spike trap");
		player = LoadGameLevel ();
		Hit (player, "Spiked Trap");
		Animator spike = GameObject.Find ("Spiked Trap").GetComponent<Animator> ();
		Console.WriteLine ("spike trap hit: isAttack = " + spike.GetBool ("isAttack"));
		Console.WriteLine ("player switched off: CharacterMotor " + player.GetComponent<CharacterMotor> ().enabled
			+ ", CharacterController " + player.GetComponent<CharacterController> ().enabled
			+ ", MouseLook " + player.GetComponentsInChildren<MouseLook> ()[0].enabled);
		// Together these frames make 0.6 s, past the half second the attack is tested to last.
		Frame (0.3f);
		Frame (0.3f);
		Console.WriteLine ("0.6 s later: isAttack = " + spike.GetBool ("isAttack"));
		// Input counts y from the bottom, so on a 1024 by 768 screen this is (537, 359), which
		// GUI.Button reads as (537, 409) from the top.
		Input.mousePosition = new Vector3 (Screen.width / 2 + 25, Screen.height / 2 - 25, 0);
		Input.mouseButtonsDown.Add (0);
		Frame (0.1f);
		Console.WriteLine ("restart clicked: level " + Application.loadedLevel + " reloaded = " + !player + ", timeScale = " + Time.timeScale);
	}
}
