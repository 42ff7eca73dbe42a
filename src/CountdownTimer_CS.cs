/*
 * Drives a timed intro on its GUITexture: it fades from black to grey, eases toward clear from
 * tFadeOutStart, then loads "Presentacion" at tTotalScene.
 */
using UnityEngine;

public class CountdownTimer_CS : MonoBehaviour {
	
	public float tFadeIn;
	public float tTotalScene = 6.0f;
	public float tFadeOutStart = 4.0f;
	public float tFadeOutDuration = 1.0f;
	
	void Update ()
	{
		float t = Time.timeSinceLevelLoad;
		if (t >= tTotalScene) {
			Application.LoadLevel("Presentacion");
		}
		else if (t < tTotalScene && t >= tFadeOutStart) {
			guiTexture.color = Color.Lerp (guiTexture.color, Color.clear, tFadeOutDuration * Time.deltaTime);
		}
		else if (t >= 0.0f && t < tFadeOutStart) {
			// Lerp clamps its factor, so grey is reached after one second and then held.
			tFadeIn += Time.deltaTime;
			guiTexture.color = Color.Lerp (Color.black, Color.grey, tFadeIn);
		}
	}
}
