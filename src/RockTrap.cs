/*
 * Places the child rock emitter 3 units above a given point, aims it down at that point and
 * activates it.
 */
using UnityEngine;

public class RockTrap : MonoBehaviour
{
		public Transform
				emitter;

		// Use this for initialization
		void Start ()
		{
				this.emitter = gameObject.transform.FindChild ("Rock Trap Emitter").transform;

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void ActivateTrap (Vector3 pos)
		{
				
				emitter.gameObject.transform.position = pos;
				// Only y changes, so x and z stay on the point and LookAt aims straight down.
				emitter.gameObject.transform.position = new Vector3(emitter.transform.position.x, emitter.transform.position.y + 3f, emitter.transform.position.z);
				emitter.gameObject.transform.LookAt (pos);
				emitter.gameObject.SetActive (true);
		}
}
