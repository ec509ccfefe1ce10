// The start: does the engine's part. It builds the objects the boot scenes and the main menu hold,
// runs frames from the first scene, and presses the main menu button named by the argument.
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Engine.LoadScene = BuildScene;
		new GameObject ("Resolution").AddComponent<Resolution> ();
		while (Application.loadedLevelName != "Fantasy Gun Master Main")
			Engine.Frame ();
		Engine.Frame ();
		if (args.Length == 0)
			return;
		GameObject.Find ("MainMenu").SendMessage (args [0]);
		// A scene change waits out a two-second fade; a new game that asks first waits for Yes.
		Engine.Run (3);
	}

	static void BuildScene (string level)
	{
		Console.WriteLine ("Level loaded: " + level);
		if (level == "Default2")
			new GameObject ("Default").AddComponent<Default> ();
		if (level != "Fantasy Gun Master Main")
			return;
		GameObject panel = new GameObject ("Panel") { tag = "Panel" };
		foreach (string button in new[] { "NewGame", "LoadGame", "Rank", "Shop", "MoreGame", "Exit" })
			new GameObject (button).AddComponent<BoxCollider> ().transform.parent = panel.transform;
		MainMenu menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		menu.notice = new GameObject ("notice");
		menu.ngui = new GameObject ("ngui");
	}
}
