/*
 * Places a child emitter above and ahead of a given transform, aims it at that transform and
 * switches it on.
 */
using UnityEngine;

public class BatTrap : MonoBehaviour
{
		[HideInInspector]
		public Transform
				emitter;

		// Use this for initialization
		void Start ()
		{
				this.emitter = gameObject.transform.FindChild ("Bat Trap Emitter").transform;

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void ActivateTrap (Transform trans)
		{

				emitter.gameObject.transform.position = trans.position;
				// Raises it 2 units; z shifts by 5 times the forward z, so forward z of 1 puts it
				// 5 units ahead.
				emitter.gameObject.transform.position = new Vector3 (emitter.transform.position.x, emitter.transform.position.y + 2f, emitter.transform.position.z + 5f * trans.forward.normalized.z);
				emitter.gameObject.transform.LookAt (trans.position);
				emitter.gameObject.SetActive (true);
		}
}
