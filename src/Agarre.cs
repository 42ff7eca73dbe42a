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
		if (Input.GetKey (KeyCode.E)) {
			// Holding E reuses the trigger handler on the assigned collider, which then has to be
			// set in the Inspector.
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
