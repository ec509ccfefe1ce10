/*
 * Runs the boot chain from the resolution script through Default2 to the main menu, and checks
 * that a new game with no saved progress writes fresh key values and loads Scene_7 once the fade
 * is over.
 */
using UnityEngine;
using Xunit;

public class BootTests : EngineTest
{
	[Theory]
	[InlineData (960, 640, 480, 320)]
	[InlineData (1024, 768, 1024, 768)]
	public void ResolutionThenDefaultBringUpTheMainMenu (int width, int height, int expectedWidth, int expectedHeight)
	{
		string loaded = "";
		Engine.LoadScene = level => {
			loaded += level + ";";
			if (level == "Default2")
				new GameObject ("Default").AddComponent<Default> ();
		};
		// A 960x640 screen comes out halved as 480x320; 1024x768 is left as set.
		Screen.SetResolution (width, height, true);
		new GameObject ("Resolution").AddComponent<Resolution> ();
		Engine.Run (0.5f);
		Assert.Equal ("Default2;", loaded);
		Engine.Run (1);
		Assert.Equal ("Default2;Fantasy Gun Master Main;", loaded);
		Assert.Equal (expectedWidth, Screen.width);
		Assert.Equal (expectedHeight, Screen.height);
	}

	[Fact]
	public void NewGameWithoutSavedProgressResetsTheKeysAndLoadsTheFirstMission ()
	{
		PlayerPrefs.SetInt ("CurrentWeaponID", 4);
		PlayerPrefs.SetInt ("AmmoClip", 9);
		MainMenu menu = Menu ();
		menu.SendMessage ("NewGame");
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentWeaponID"));
		Assert.Equal (0, PlayerPrefs.GetInt ("AmmoClip"));
		// No level is loaded at 1.9 s, and Scene_7 is loaded by 2.1 s, so the load waits about two
		// seconds.
		Engine.Run (1.9f);
		Assert.Null (Application.loadedLevelName);
		Engine.Run (0.2f);
		Assert.Equal ("Fantasy Gun Master Scene_7", Application.loadedLevelName);
	}
}
