using UnityEngine;
using Xunit;

public class LevelTests : Scene {

	static bool Alive (Object o) { return o; }

	GameObject MakeTrap (string tag, string layer = "killer") {
		GameObject trap = Make ("Spiked Trap", tag, layer);
		trap.AddComponent<Collider> ();
		trap.AddComponent<Animator> ();
		trap.AddComponent<SpikedTrap> ();
		return trap;
	}

	[Fact]
	public void TrapKillsThePlayerAndRestartReloadsTheLevel () {
		Application.LoadLevel (4);
		GameObject player = MakePlayer ();
		GameObject trap = MakeTrap ("Spike");
		Send ("Start");
		Time.timeScale = 0;

		Hit (player, trap);

		Assert.True (trap.GetComponent<Animator> ().GetBool ("isAttack"));
		Assert.False (player.GetComponentsInChildren<MouseLook> ()[0].enabled);
		Assert.False (player.GetComponent<CharacterMotor> ().enabled);
		Assert.False (player.GetComponent<CharacterController> ().enabled);
		ClickAt (Screen.width / 2 + 10, Screen.height / 2 + 10);
		Frame ();
		Assert.Equal (4, Application.loadedLevel);
		Assert.False (Alive (player));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TriggerFiresTheTrapItsTagNames () {
		GameObject player = MakePlayer ();
		GameObject trap = Make ("Flame Trap", "Flame", "killer");
		trap.AddComponent<FlameTrap> ();
		Collider collider = trap.AddComponent<Collider> ();
		Make ("Flame").transform.parent = trap.transform;
		Send ("Start");

		player.SendMessage ("OnTriggerEnter", collider);

		Assert.True (collider.isTrigger);
		Assert.False (player.GetComponent<CharacterMotor> ().enabled);
	}

	[Fact]
	public void AnObjectOnAnotherLayerKillsNobody () {
		GameObject player = MakePlayer ();
		GameObject trap = MakeTrap ("Spike", "Default");
		Send ("Start");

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
		Send ("Start");

		foreach (GameObject key in new[] { MakeKey ("Llave 1"), MakeKey ("Llave 2") }) {
			player.SendMessage ("OnTriggerEnter", key.GetComponent<Collider> ());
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
		Send ("Start");

		player.SendMessage ("OnTriggerEnter", MakeKey ("Llave").GetComponent<Collider> ());
		Hit (player, door);

		Assert.True (Alive (player));
		Assert.Equal (1, Application.loadedLevel);
	}
}
