using UnityEngine;

/// <summary>
/// Counts the keys ("Llave") the player touches; player.cs opens the door with two.
/// </summary>
public class Recolectarllaves : MonoBehaviour {

	public int LlavesEncontradas;

	void OnTriggerEnter(Collider other) {
		if(other.tag == "Llave") {
			LlavesEncontradas++;
			// Taken out, so each key counts once.
			Destroy(other.gameObject);
		}
	}
}
