/*
 * Drives the game's scripts through the engine classes: each test builds the player, traps, keys
 * or door with Scene's helpers, calls the engine's messages directly, moves frames on, and checks
 * component states, the loaded level and which objects survive. Scene's constructor loads level 1,
 * so a test that expects a reload to level 4 loads 4 first and judges the reload by the player
 * being destroyed. Held keys and clicks last one frame, because Frame ends with Input.Clear.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene {

	/// <summary>A trap of the given kind, tagged for it, with a switched-off child.</summary>
	GameObject MakeTrap<T> (string tag, string child = "Emitter", string layer = "killer") where T : MonoBehaviour, new() {
		// Start is sent only after the child exists and is switched off, and it reaches every
		// object made so far in the test, so a player made first gets its Start here too.
		GameObject trap = Make (tag + " Trap", tag, layer);
		trap.AddComponent<Collider> ();
		trap.AddComponent<Animator> ();
		trap.AddComponent<T> ();
		Make (child).transform.parent = trap.transform;
		// Transform.FindChild also finds switched-off children, which GameObject.Find would skip.
		trap.transform.FindChild (child).gameObject.SetActive (false);
		Send ("Start");
		return trap;
	}

	[Fact]
	public void TrapKillsThePlayerAndRestartReloadsTheLevel () {
		Application.LoadLevel (4);
		GameObject player = MakePlayer ();
		GameObject trap = MakeTrap<SpikedTrap> ("Spike");
		// Set to 0 so that the last assertion shows the restart puts it back to 1.
		Time.timeScale = 0;

		Hit (player, trap);

		Assert.True (trap.GetComponent<Animator> ().GetBool ("isAttack"));
		Assert.False (player.GetComponentsInChildren<MouseLook> ()[0].enabled);
		Assert.False (player.GetComponent<CharacterMotor> ().enabled);
		Assert.False (player.GetComponent<CharacterController> ().enabled);
		// The click is ten pixels right of and below the screen centre in GUI terms, and the OnGUI
		// sent by Frame reads it.
		ClickAt (Screen.width / 2 + 10, Screen.height / 2 + 10);
		Frame ();
		Assert.Equal (4, Application.loadedLevel);
		Assert.False (Alive (player));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void FlameTrapTriggeredFlaresAtThePlayer () {
		GameObject player = MakePlayer ();
		GameObject trap = MakeTrap<FlameTrap> ("Flame", "Flame");

		player.SendMessage ("OnTriggerEnter", trap.GetComponent<Collider> ());

		Assert.True (trap.GetComponent<Collider> ().isTrigger);
		Transform flame = trap.transform.FindChild ("Flame");
		// MakePlayer puts the player at (1, 0, 2), so the flame is expected exactly there.
		Assert3 (new Vector3 (1, 0, 2), flame.position);
		Assert.True (flame.gameObject.activeInHierarchy);
		Assert.False (player.GetComponent<CharacterMotor> ().enabled);
	}

	[Fact]
	public void RockTrapDropsFromAboveThePlayer () {
		GameObject player = MakePlayer ();
		GameObject trap = MakeTrap<RockTrap> ("Rock", "Rock Trap Emitter");

		Hit (player, trap);

		Transform rock = trap.transform.FindChild ("Rock Trap Emitter");
		// The rock sits three units above the player's (1, 0, 2) and points straight down.
		Assert3 (new Vector3 (1, 3, 2), rock.position);
		Assert3 (new Vector3 (0, -1, 0), rock.forward);
		Assert.True (rock.gameObject.activeInHierarchy);
	}

	[Fact]
	public void BatTrapComesAlongZAndLooksAtThePlayer () {
		GameObject player = MakePlayer ();
		player.transform.LookAt (new Vector3 (1, 0, 0));
		GameObject trap = MakeTrap<BatTrap> ("Bat", "Bat Trap Emitter");

		Hit (player, trap);

		Transform bats = trap.transform.FindChild ("Bat Trap Emitter");
		// LookAt turned the player to face (0, 0, -1). The point (1, 2, -3) is the player's (1, 0,
		// 2) moved 2 up and 5 along that facing, and (0, -2, 5) runs from there back to the
		// player, so the bats face him.
		Assert3 (new Vector3 (1, 2, -3), bats.position);
		Assert3 (new Vector3 (0, -2, 5).normalized, bats.forward);
		Assert.True (bats.gameObject.activeInHierarchy);
	}

	[Fact]
	public void SpikedTrapAttacksForHalfASecond () {
		GameObject trap = MakeTrap<SpikedTrap> ("Spike");
		SpikedTrap spikes = trap.GetComponent<SpikedTrap> ();
		Animator animator = trap.GetComponent<Animator> ();

		spikes.ActivateTrap ();
		Assert.True (animator.GetBool ("isAttack"));
		// After 0.3 s the attack still holds. At 0.6 s, past half a second, the trap is idle and
		// the animator flag is off.
		Frame (0.3f);
		Assert.Equal (SpikedTrap.STATES.ATTACK, spikes.currentState);
		Frame (0.3f);
		Assert.Equal (SpikedTrap.STATES.IDLE, spikes.currentState);
		Assert.False (animator.GetBool ("isAttack"));
	}

	[Fact]
	public void AnObjectOnAnotherLayerKillsNobody () {
		GameObject player = MakePlayer ();
		// This is the same spike trap, put on the Default layer instead of killer.
		GameObject trap = MakeTrap<SpikedTrap> ("Spike", "Emitter", "Default");

		Hit (player, trap);
		player.SendMessage ("OnTriggerEnter", trap.GetComponent<Collider> ());
		ClickAt (Screen.width / 2 + 10, Screen.height / 2 + 10);
		Frame ();

		Assert.False (trap.GetComponent<Animator> ().GetBool ("isAttack"));
		Assert.True (player.GetComponent<CharacterController> ().enabled);
		Assert.True (Alive (player));
	}

	GameObject MakeKey (string name) {
		GameObject key = Make (name, "Llave");
		key.AddComponent<Collider> ().isTrigger = true;
		return key;
	}

	[Fact]
	public void TwoKeysOpenTheDoor () {
		Application.LoadLevel (4);
		GameObject player = MakePlayer ();
		GameObject door = Make ("Door", "Untagged", "Door");

		foreach (GameObject key in new[] { MakeKey ("Llave 1"), MakeKey ("Llave 2") }) {
			player.SendMessage ("OnTriggerEnter", key.GetComponent<Collider> ());
			// Recolectarllaves destroys each key it counts.
			Assert.False (Alive (key));
		}
		Assert.Equal (2, player.GetComponent<Recolectarllaves> ().LlavesEncontradas);
		Hit (player, door);

		Assert.Equal (4, Application.loadedLevel);
		Assert.False (Alive (player));
	}

	[Fact]
	public void WithOneKeyTheDoorStaysShut () {
		GameObject player = MakePlayer ();
		GameObject door = Make ("Door", "Untagged", "Door");

		player.SendMessage ("OnTriggerEnter", MakeKey ("Llave").GetComponent<Collider> ());
		Hit (player, door);

		Assert.True (Alive (player));
		// The level is still 1 from Scene's constructor, so no load happened.
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void AgarreTakesAKeyTouchedOrHeldWithE () {
		Agarre hand = Make ("Player").AddComponent<Agarre> ();
		GameObject touched = MakeKey ("Llave 1");
		hand.col = MakeKey ("Llave 2").GetComponent<Collider> ();
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter ();
		// Debug.Log writes to the console, so the console is captured here to check the message.
		System.Console.SetOut (log);

		hand.gameObject.SendMessage ("OnTriggerEnter", touched.GetComponent<Collider> ());
		Input.keys.Add (KeyCode.E);
		Frame ();
		// E is added again because Frame's Input.Clear dropped it.
		Input.keys.Add (KeyCode.E);
		Frame ();
		System.Console.SetOut (console);

		Assert.False (Alive (touched));
		Assert.False (Alive (hand.col));
		Assert.Contains ("Agarre la llave", log.ToString ());
	}

	[Fact]
	public void AgarreLeavesWhatIsNoKey () {
		Agarre hand = Make ("Player").AddComponent<Agarre> ();
		GameObject rock = Make ("Rock", "Rock");
		hand.col = rock.AddComponent<Collider> ();

		hand.gameObject.SendMessage ("OnTriggerEnter", hand.col);
		Input.keys.Add (KeyCode.E);
		Frame ();

		Assert.True (Alive (rock));
	}

	[Fact]
	public void StepsSoundOnlyWhileAMoveKeyIsHeld () {
		GameObject player = Make ("Player");
		AudioSource steps = player.AddComponent<AudioSource> ();
		player.AddComponent<Steps> ();

		// AudioSource here has no Stop, so isPlaying never goes back to false. The test checks
		// only silence before a key and sound after one.
		Frame ();
		Assert.False (steps.isPlaying);
		Input.keys.Add (KeyCode.LeftArrow);
		Frame ();
		Assert.True (steps.isPlaying);
	}
}
