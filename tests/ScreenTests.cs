/*
 * Tests drive the title-flow scripts through a simulated Unity scene. Each test builds objects
 * with Make, sets Input fields, and runs Send("Start") or Frame. It then checks texture colours,
 * the loaded level, whether the game has quit, and which objects are still alive. The MakeButtons,
 * MakeMenu and MakeCredits helpers share one layout: a main camera, an "Audio" object, and button
 * textures stacked down the screen. PointAt and Press can then aim the mouse at the centre of any
 * button. Send("Start") runs inside the make helpers, so the menus are already started before a
 * test presses anything.
 */
using UnityEngine;
using Xunit;

/// <summary>The splash screens, the intro movie and the menus.</summary>
public class ScreenTests : Scene {

	[Fact]
	public void SplashFadesInThenOutThenLoadsThePresentation () {
		GameObject splash = Make ("Splash");
		GUITexture texture = splash.AddComponent<GUITexture> ();
		splash.AddComponent<CountdownTimer_CS> ();

		// After half a second the splash is expected at a quarter grey and fully opaque, so it
		// fades in from black.
		Frame (0.5f);
		Assert.Equal (new Color (0.25f, 0.25f, 0.25f, 1), texture.color);
		// Setting timeSinceLevelLoad to 4 moves the splash into its fade-out. The next frame
		// expects both the colour and the alpha halved, to 0.125 and 0.5.
		Time.timeSinceLevelLoad = 4;
		Frame (0.5f);
		Assert.Equal (new Color (0.125f, 0.125f, 0.125f, 0.5f), texture.color);
		// A timeSinceLevelLoad of 5.9 plus a 0.1 frame reaches six seconds, where the presentation
		// level loads.
		Time.timeSinceLevelLoad = 5.9f;
		Frame (0.1f);
		Assert.Equal ("Presentacion", Application.loadedLevelName);
	}

	[Fact]
	public void SplashHoldsGreyThenOnlyEasesTowardClearBeforeTheEnd () {
		GameObject splash = Make ("Splash");
		GUITexture texture = splash.AddComponent<GUITexture> ();
		splash.AddComponent<CountdownTimer_CS> ();

		// 39 frames of 0.1 seconds make 3.9 seconds, and the texture is still held at plain grey.
		for (int i = 0; i < 39; i++)
			Frame (0.1f);
		Assert.Equal (Color.grey, texture.color);
		// 19 more frames reach 5.8 seconds, short of six. The alpha is only part-faded and no
		// level is loaded yet.
		for (int i = 0; i < 19; i++)
			Frame (0.1f);
		Assert.InRange (texture.color.a, 0.1f, 0.9f);
		Assert.Null (Application.loadedLevelName);
	}

	[Fact]
	public void SplashKeepsTheMusicIntoTheMainMenu () {
		GameObject audio = Make ("Audio");
		GameObject splash = Make ("Splash");
		splash.AddComponent<GUITexture> ();
		// This timer variant goes to "MainMenu" instead of "Presentacion". It removes the splash
		// but keeps the Audio object alive.
		splash.AddComponent<CountdownTimer_CSHARP> ();

		Frame (5.9f);
		Frame (0.1f);

		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.False (Alive (splash));
		Assert.True (Alive (audio));
	}

	[Fact]
	public void MoviePlaysUntilAClickOrEscape () {
		GameObject screen = Make ("Movie");
		screen.AddComponent<AudioSource> ();
		MovieTexture movie = new MovieTexture ();
		screen.AddComponent<Renderer> ().material.mainTexture = movie;
		screen.AddComponent<PlayMovie> ();
		Send ("Start");
		Assert.True (movie.isPlaying);

		// A key other than Escape leaves the movie playing and the level still at 1.
		Input.keysDown.Add (KeyCode.W);
		Frame ();
		Assert.True (movie.isPlaying);
		Assert.Equal (1, Application.loadedLevel);
		// Escape stops the movie and loads level 5.
		Input.keysDown.Add (KeyCode.Escape);
		Frame ();
		Assert.False (movie.isPlaying);
		Assert.Equal (5, Application.loadedLevel);
	}

	/// <summary>The main camera with its GUILayer, the music, and a button's texture per name, 40 pixels high from the top row down.</summary>
	GUITexture[] MakeButtons (params string[] names) {
		Make ("Main Camera", "MainCamera").AddComponent<Camera> ().gameObject.AddComponent<GUILayer> ();
		Make ("Audio");
		GUITexture[] textures = new GUITexture[names.Length];
		for (int i = 0; i < names.Length; i++) {
			textures[i] = Make (names[i]).AddComponent<GUITexture> ();
			// Positions are viewport fractions: button i sits at x 0.5 and y 0.6 − 0.1·i. Three
			// buttons therefore stand at 0.6, 0.5 and 0.4.
			textures[i].transform.position = new Vector3 (0.5f, 0.6f - 0.1f * i, 0);
			// The inset centres a 100 by 40 pixel box on that point, spanning -50 to 50 across and
			// -20 to 20 up.
			textures[i].pixelInset = new Rect (-50, -20, 100, 40);
		}
		return textures;
	}

	static void PointAt (GUITexture texture) {
		// Scales the viewport fractions to pixels, so 0.5 becomes half of Screen.width and the
		// mouse lands at the centre of the inset box.
		Input.mousePosition = new Vector3 (texture.transform.position.x * Screen.width, texture.transform.position.y * Screen.height, 0);
	}

	/// <summary>A frame with the mouse over the texture and Fire1 pressed.</summary>
	void Press (GUITexture texture) {
		PointAt (texture);
		Input.buttonsDown.Add ("Fire1");
		Frame ();
	}

	MainMenuScript MakeMenu (GUITexture[] textures) {
		MainMenuScript menu = Make ("Menu").AddComponent<MainMenuScript> ();
		menu.deactiveButton = Color.grey;
		// Wraps the textures in the order given, so for the tests below index 0 is PLAY, 1 is
		// CREDITS and 2 is EXIT.
		menu.buttons = System.Array.ConvertAll (textures, t => new MainMenuScript.GUIButton { BoxTexture = t });
		Send ("Start");
		return menu;
	}

	[Fact]
	public void PlayHighlightsAndStartsTheGameWithoutMusic () {
		GUITexture[] buttons = MakeButtons ("PLAY", "CREDITS", "EXIT");
		MakeMenu (buttons);
		GameObject audio = GameObject.Find ("Audio");

		PointAt (buttons[0]);
		Frame ();
		// Hovering alone turns the pointed button red and leaves the others at the deactiveButton
		// grey.
		Assert.Equal (new[] { Color.red, Color.grey, Color.grey }, System.Array.ConvertAll (buttons, b => b.color));
		Press (buttons[0]);
		Assert.Equal (4, Application.loadedLevel);
		// Play loads level 4 and deactivates Audio, whereas Credits keeps it alive.
		Assert.False (audio.activeInHierarchy);
	}

	[Fact]
	public void CreditsKeepTheMusicAndExitQuits () {
		GUITexture[] buttons = MakeButtons ("PLAY", "CREDITS", "EXIT");
		MakeMenu (buttons);
		GameObject audio = GameObject.Find ("Audio");

		// Exit is pressed first because the test checks only the hasQuit flag, and the next press
		// on Credits must still load its level.
		Press (buttons[2]);
		Assert.True (Application.hasQuit);
		Press (buttons[1]);
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (Alive (audio));
	}

	[Fact]
	public void MenuClickOnNoButtonDoesNothing () {
		GUITexture[] buttons = MakeButtons ("PLAY", "CREDITS", "EXIT");
		MakeMenu (buttons);
		// Red is set beforehand so the test can show that a click away from every button resets
		// all highlights.
		buttons[1].color = Color.red;

		Input.mousePosition = new Vector3 (10, 10, 0);
		Input.buttonsDown.Add ("Fire1");
		Frame ();

		Assert.All (buttons, b => Assert.Equal (Color.grey, b.color));
		Assert.Equal (1, Application.loadedLevel);
		Assert.False (Application.hasQuit);
	}

	GUITexture MakeCredits () {
		GUITexture back = MakeButtons ("Back")[0];
		credits screen = Make ("Credits").AddComponent<credits> ();
		screen.deselectedColor = Color.grey;
		screen.backButton = new credits.GUIButton { BoxTexture = back };
		Send ("Start");
		return back;
	}

	[Fact]
	public void CreditsBackButtonReturnsToTheMenuWithTheMusic () {
		GUITexture back = MakeCredits ();
		GameObject audio = GameObject.Find ("Audio");

		PointAt (back);
		Frame ();
		Assert.Equal (Color.red, back.color);
		Press (back);
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (Alive (audio));
	}

	[Fact]
	public void CreditsClickElsewhereDeselectsAndStays () {
		GUITexture back = MakeCredits ();
		back.color = Color.red;

		Input.mousePosition = new Vector3 (10, 10, 0);
		Input.buttonsDown.Add ("Fire1");
		Frame ();

		Assert.Equal (Color.grey, back.color);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void HelpBackButtonLoadsTheMenuAndNothingElseDoes () {
		Make ("Help").AddComponent<Helps> ();

		// A click at 500,300 is expected to hit nothing. One 60 across and 20 below Screen.height
		// is expected to hit the back button.
		ClickAt (500, 300);
		Frame ();
		Assert.Null (Application.loadedLevelName);
		ClickAt (60, Screen.height - 20);
		Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverContinuesOrQuits () {
		Make ("Game Over").AddComponent<GameOver> ();
		// Two GameOver objects are made in turn. A click at height minus 290 continues to "Game",
		// and one at height minus 190 goes to the main menu.
		ClickAt (60, Screen.height - 290);
		Frame ();
		Assert.Equal ("Game", Application.loadedLevelName);

		Make ("Game Over").AddComponent<GameOver> ();
		ClickAt (60, Screen.height - 190);
		Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
