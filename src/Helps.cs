/*
 * Draws a single back button at the bottom-left of the screen that loads the "MainMenu" level when
 * clicked.
 */
using UnityEngine;

public class Helps : MonoBehaviour {
	public GUIStyle customButton;
	public GUIStyle STYLE;
	private Rect windowRect = new Rect(0, 0, Screen.width, Screen.height);
	
	void OnGUI ()
	{
		if (GUI.Button(new Rect(50,Screen.height - 40, 100, 40), "<<--Atras"))
		{
			Application.LoadLevel("MainMenu");
		}



	}

}
