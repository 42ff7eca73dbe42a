/*
 * Draws a full-screen "GAME OVER" window whose buttons reload the "Game" level or return to
 * "MainMenu".
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	
	public GUIStyle STYLE;
	/// <summary>
	/// Sized from Screen when the component is constructed, so later resolution changes don't
	/// resize it.
	/// </summary>
	private Rect windowRect = new Rect(0, 0, Screen.width, Screen.height);
	
	void OnGUI ()
	{
		windowRect = GUI.Window(0, windowRect, WindowFunction, "GAME OVER");
	}
	
	void WindowFunction (int windowID)
	{
		GUI.Label(new Rect(Screen.width - Screen.height - 50, 50, Screen.width, Screen.height), "GaME over");
		if (GUI.Button(new Rect(50, Screen.height - 300, 100, 40), "Continue"))
		{
			Application.LoadLevel("Game");
		}
		if (GUI.Button(new Rect(50, Screen.height - 200, 100, 40), "Quit"))
		{
			Application.LoadLevel("MainMenu");
		}
	}
	

}
