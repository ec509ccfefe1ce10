using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts a new run, and reads the levels loaded and what the scripts print.</summary>
public abstract class EngineTest
{
	readonly StringWriter output = new StringWriter ();
	protected readonly List<string> loaded = new List<string> ();

	protected EngineTest ()
	{
		Engine.Reset ();
		Engine.LoadScene = loaded.Add;
		Console.SetOut (output);
	}

	protected string Output { get { return output.ToString (); } }

	/// <summary>A "Panel"-tagged object with a button under it, both with BoxColliders.</summary>
	protected static BoxCollider[] Panel ()
	{
		GameObject panel = new GameObject ("Panel") { tag = "Panel" };
		GameObject button = new GameObject ("Button");
		button.transform.parent = panel.transform;
		return new[] { panel.AddComponent<BoxCollider> (), button.AddComponent<BoxCollider> () };
	}

	protected static GameObject Prefab (string name, string tag = "Untagged")
	{
		GameObject prefab = new GameObject (name) { tag = tag };
		prefab.active = false;
		return prefab;
	}

	/// <summary>A started main menu with its notice and ngui objects.</summary>
	protected static MainMenu Menu ()
	{
		MainMenu menu = Make<MainMenu> ("MainMenu");
		menu.notice = new GameObject ("notice");
		menu.ngui = new GameObject ("ngui");
		Engine.Frame ();
		return menu;
	}

	protected static T Make<T> (string name, string tag = "Untagged") where T : Component, new()
	{
		return new GameObject (name) { tag = tag }.AddComponent<T> ();
	}
}

/// <summary>Records the messages the scripts send to its object; a clone shares its list and records its Awake.</summary>
public class Recorder : MonoBehaviour
{
	public List<string> got = new List<string> ();

	void Awake () { got.Add ("Awake"); }

	void Open () { got.Add ("Open"); }

	void fadeOut () { got.Add ("fadeOut"); }

	void MissionSuccess () { got.Add ("MissionSuccess"); }

	void Radar_Rocket_Shot (bool shot) { got.Add ("Radar_Rocket_Shot " + shot); }

	void KillCountADD (int count) { got.Add ("KillCountADD " + count); }
}
