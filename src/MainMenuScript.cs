/*
 * Highlights whichever of three GUITexture buttons is under the mouse and acts on a Fire1 press.
 * Index 0 disables "Audio" and loads level 4, index 1 keeps "Audio" alive and loads level 3, and
 * index 2 quits. Each frame first resets every button to deactiveButton, so only the hovered one
 * stays highlighted.
 */
using UnityEngine;
public class MainMenuScript : MonoBehaviour {

	public enum BUTTONS {PLAY, CREDITS, EXIT}
	/// <summary>
	/// Indices 0 to 2 are read directly, so this needs at least three entries; each is matched by
	/// its texture's GameObject name.
	/// </summary>
	public GUIButton[] buttons;
	private GUILayer guiLayer;
	
	public Color activeButton = Color.red;
	
	public Color deactiveButton = Color.grey;
	
	// Use this for initialization
	void Start () {

		// HitTest returns the GUIElement under a screen point, or null when there is none.
		guiLayer = (GUILayer)(Camera.main.gameObject.GetComponent("GUILayer"));
	
	}
	
	// Update is called once per frame
	void Update () {
		DeactivateAll ();
		if(guiLayer.HitTest(Input.mousePosition) != null) {
			if(guiLayer.HitTest(Input.mousePosition).name == buttons[0].BoxTexture.gameObject.name)
			{
				buttons[0].SetBoxColor(activeButton);

				if(Input.GetButtonDown("Fire1"))
				{
					GameObject.Find ("Audio").SetActive(false);
					Application.LoadLevel(4);
				}
			}
			else if(guiLayer.HitTest(Input.mousePosition).name == buttons[1].BoxTexture.gameObject.name)
			{
				buttons[1].SetBoxColor(activeButton);
				if(Input.GetButtonDown("Fire1"))
				{
					
					DontDestroyOnLoad(GameObject.Find ("Audio"));
					Application.LoadLevel(3);
				}
			}
			else if(guiLayer.HitTest(Input.mousePosition).name == buttons[2].BoxTexture.gameObject.name)
			{
				buttons[2].SetBoxColor(activeButton);
				if(Input.GetButtonDown("Fire1"))
				{
					Application.Quit();
				}
			}
		}
	}
	void DeactivateAll()
	{
		for(int i=0; i < buttons.Length; i++)
		{
			buttons[i].SetBoxColor(deactiveButton);
		}
	}
	
	
	
	[System.Serializable]
	public class GUIButton
	{
		public GUITexture BoxTexture;
		public GUIText ButtonText;
		
		public void SetColor(Color textureColor, Color textColor)
		{
			BoxTexture.color = textureColor;
			ButtonText.color = textColor;
		}
		public void SetBoxColor(Color color)
		{
			BoxTexture.color = color;
		}
		public void SetTextColor(Color color)
		{
			ButtonText.color = color;
		}
	}
}
