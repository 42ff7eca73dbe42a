using UnityEngine;

/// <summary>
/// Flame trap: turns the collider into a trigger and switches the flame child on at a given spot.
/// </summary>
public class FlameTrap : MonoBehaviour {
	public Transform emitter;
	
	// Use this for initialization
	void Start ()
	{
		// There must be a child named "Flame".
		this.emitter = transform.FindChild ("Flame").transform;	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void ActivateTrap (Vector3 pos)
	{
		
		// As a trigger it stops blocking the player once it has fired.
		collider.isTrigger = true;
		emitter.gameObject.transform.position =   pos ;
		emitter.gameObject.SetActive (true);
	}
}
