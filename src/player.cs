/*
 * Touching anything on the "killer" layer, by collision or by trigger, fires the trap matching its
 * tag and then disables movement and mouse look; OnGUI then offers a restart button. Hitting the
 * "Door" layer reloads the current level once LlavesEncontradas reaches 2.
 */
using UnityEngine;
using System.Collections;

public class player : MonoBehaviour {
	/// <summary>
	/// Set only by DeactivatePlayer; gates the restart button.
	/// </summary>
	private bool muerto;
	void OnGUI () 
	{
		if(muerto && GUI.Button (new Rect (Screen.width/2, Screen.height/2, 50, 50), "restart")) {
			Application.LoadLevel (Application.loadedLevel);
			Time.timeScale=1;
		}
	}

	IEnumerator ResetScene ()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel (0);
	}

	void OnControllerColliderHit (ControllerColliderHit hit)
	{	
		// NameToLayer returns -1 for an unknown layer name, so no object matches in that case.
		if (hit.gameObject.layer == LayerMask.NameToLayer("killer")) {
			if (hit.gameObject.tag == "Spike")
				hit.gameObject.GetComponent<SpikedTrap> ().ActivateTrap();
			else if (hit.gameObject.tag == "Flame")
				hit.gameObject.GetComponent<FlameTrap>().ActivateTrap(this.transform.position);
			else if (hit.gameObject.tag == "Rock")
				hit.gameObject.GetComponent<RockTrap>().ActivateTrap(this.gameObject.transform.position);
			else if (hit.gameObject.tag == "Bat")
				hit.gameObject.GetComponent<BatTrap>().ActivateTrap(this.gameObject.transform);
			// Runs for every killer-layer hit, even when the tag matches no trap.
			DeactivatePlayer();
		}

		if (hit.gameObject.layer == LayerMask.NameToLayer("Door")) {
			// Reads LlavesEncontradas from the Recolectarllaves component on this object; a value
			// of 2 or more reloads the level.
			if(this.gameObject.GetComponent<Recolectarllaves>().LlavesEncontradas >= 2){
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		
	}
	
	void OnTriggerEnter (Collider hit)
	{
		if (hit.gameObject.layer == LayerMask.NameToLayer("killer")) {
			if (hit.gameObject.tag == "Spike")
				hit.gameObject.GetComponent<SpikedTrap> ().ActivateTrap ();
			else if (hit.gameObject.tag == "Flame")
				hit.gameObject.GetComponent<FlameTrap> ().ActivateTrap (this.transform.position);
			else if (hit.gameObject.tag == "Rock")
				hit.gameObject.GetComponent<RockTrap> ().ActivateTrap (this.gameObject.transform.position);
			else if (hit.gameObject.tag == "Bat")
				hit.gameObject.GetComponent<BatTrap> ().ActivateTrap (this.gameObject.transform);
			DeactivatePlayer ();
		}
	}

	void DeactivatePlayer()
	{
		muerto=true;
		// GetComponentsInChildren also covers this object, so every MouseLook on it or below is
		// turned off.
		MouseLook[] ml=gameObject.GetComponentsInChildren<MouseLook>();
		foreach(MouseLook m in ml)
			m.enabled=false;
		
		gameObject.GetComponent<CharacterMotor> ().enabled = false;
		gameObject.GetComponent<CharacterController> ().enabled = false;
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
