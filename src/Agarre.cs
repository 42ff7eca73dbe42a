using UnityEngine;

/// <summary>
/// Picks up objects tagged "Llave", either on trigger contact or when E is held.
/// </summary>
public class Agarre : MonoBehaviour {

	public Collider col;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.E) && col) {
			// Holding E reuses the trigger handler on the assigned collider, set in the Inspector,
			// while it is there and not yet picked up.
			OnTriggerEnter(col);
		}
	}

	void OnTriggerEnter(Collider col) {
		if(col.tag == "Llave") {
			Debug.Log("Agarre la llave");
			// The key is destroyed as soon as it is touched.
			Destroy(col.gameObject);
		}
	}
}
