using UnityEngine;

/// <summary>
/// Intro movie: plays the material's MovieTexture and goes to build index 5 on a click or on
/// Escape.
/// </summary>
[RequireComponent (typeof (AudioSource))]

public class PlayMovie : MonoBehaviour
{
		private MovieTexture tex;

		// Use this for initialization
		void Start ()
		{
				// The material's main texture must be a MovieTexture, or tex is null and Play
				// throws.
				tex = renderer.material.mainTexture as MovieTexture;
				tex.Play ();
		}
	
		// Update is called once per frame
		void Update ()
		{

				if (Input.GetMouseButtonDown(0)||Input.GetKeyDown(KeyCode.Escape)) {
						tex.Stop();
						Application.LoadLevel (5);
				}
		}




}
