/*
 * Plays a spike attack through the Animator's "isAttack" bool. ActivateTrap sets it and enters
 * ATTACK, and Update clears it and returns to IDLE after more than 0.5 seconds.
 */
using UnityEngine;

public class SpikedTrap : MonoBehaviour
{

	public enum STATES
	{
		IDLE,
		ATTACK
	}

	public STATES currentState;

	public float elapsedTime;

	// Use this for initialization
	void Start ()
	{
		this.gameObject.GetComponent<Animator> ().SetBool ("isAttack", false);

	}
	
	// Update is called once per frame
	void Update ()
	{

		switch (currentState) {
		case STATES.IDLE:
			break;
		case STATES.ATTACK:

			elapsedTime += Time.deltaTime;
			if (elapsedTime > 0.5f) {
				elapsedTime = 0;
				currentState=STATES.IDLE;
				this.gameObject.GetComponent<Animator> ().SetBool ("isAttack", false);
			}
			break;
		}
	}

	public void ActivateTrap(){
		this.gameObject.GetComponent<Animator> ().SetBool ("isAttack", true);
		currentState = STATES.ATTACK;
		// Resetting here restarts the half-second window if the trap fires again mid-attack.
		elapsedTime = 0;
	}
}
