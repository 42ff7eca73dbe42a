/*
 * Fades its GUITexture from black to grey, eases it toward clear from tFadeOutStart, and loads
 * "MainMenu" once tTotalScene seconds have passed.
 */
using UnityEngine;

public class CountdownTimer_CSHARP : MonoBehaviour
{
	public float tFadeIn;
	public float tTotalScene = 6.0f;
	public float tFadeOutStart = 4.0f;
	public float tFadeOutDuration = 1.0f;

	void Update ()
	{
		float t = Time.timeSinceLevelLoad;
		if (t >= tTotalScene) {
						Application.LoadLevel ("MainMenu");
				} else if (t < tTotalScene && t >= tFadeOutStart) {
						guiTexture.color = Color.Lerp (guiTexture.color, Color.clear, tFadeOutDuration * Time.deltaTime);
				} else if (t >= 0.0f && t < tFadeOutStart) {
						tFadeIn += Time.deltaTime;
						guiTexture.color = Color.Lerp (Color.black, Color.grey, tFadeIn);
				}
		// Runs every frame so the "Audio" object survives the level load; Find returns null if no
		// active object has that name.
		GameObject audio = GameObject.Find ("Audio");
		DontDestroyOnLoad (audio);

	}
}
