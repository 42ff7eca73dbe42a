/*
 * Shows one back button built from a GUITexture and a GUIText; hovering tints it selectedColor and
 * a Fire1 press loads level 2. Start keeps the "Audio" object alive across loads.
 */
using UnityEngine;

public class credits : MonoBehaviour {
	public GUIButton backButton;
	private GUILayer guiLayer;
	
	public Color selectedColor = Color.red;
	
	public Color deselectedColor = Color.grey;

	// Use this for initialization
	void Start () 
	{
		guiLayer = (GUILayer)(Camera.main.gameObject.GetComponent("GUILayer"));

		GameObject audio = GameObject.Find ("Audio");
		DontDestroyOnLoad (audio);

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reset every frame so the highlight clears once the mouse leaves the button.
		backButton.SetBoxColor(deselectedColor);

		// The button is recognised when its texture's GameObject name matches the name of the hit
		// element.
		if(guiLayer.HitTest(Input.mousePosition) != null && guiLayer.HitTest(Input.mousePosition).name == backButton.BoxTexture.gameObject.name)
		{
			backButton.SetBoxColor(selectedColor);
			if(Input.GetButtonDown("Fire1"))
			{
				Application.LoadLevel(2);
			}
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
