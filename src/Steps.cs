/*
 * Plays its AudioSource while any WASD or arrow key is held, starting it only when it isn't
 * already playing so the clip isn't restarted every frame.
 */
using UnityEngine;

public class Steps : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Input.GetKey (KeyCode.W)||
						Input.GetKey (KeyCode.UpArrow)||
						Input.GetKey (KeyCode.A)||
						Input.GetKey (KeyCode.LeftArrow)||
						Input.GetKey (KeyCode.D)||
						Input.GetKey (KeyCode.RightArrow)||
						Input.GetKey (KeyCode.S)||
						Input.GetKey (KeyCode.DownArrow))

						if (!GetComponent<AudioSource>().isPlaying)
								GetComponent<AudioSource>().Play ();

	}
}
