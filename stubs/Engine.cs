// Stand-in for the Unity engine's player loop, not the engine: the host (the example, the tests)
// builds a scene's objects, then runs frames, clicks and loads levels through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Set by the host: builds the objects of the named level when it loads.</summary>
		public static Action<string> LoadScene;
		/// <summary>The GUI draws of the last frame.</summary>
		public static readonly List<(Rect rect, Texture texture)> Draws = new List<(Rect, Texture)> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Object> destroying = new List<Object> ();
		internal static string level;
		internal static AsyncOperation loading;
		internal static int frame;
		static bool click;

		public static void Reset ()
		{
			foreach (GameObject g in objects.ToArray ())
				g.Remove ();
			coroutines.Clear ();
			destroying.Clear ();
			Draws.Clear ();
			LoadScene = null;
			level = null;
			frame = 0;
			click = Input.up = false;
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.values.Clear ();
			Application.loadedLevelName = null;
			Screen.SetResolution (1024, 768, true);
		}

		/// <summary>The mouse goes to screenPoint and is released there during the next frame.</summary>
		public static void Click (Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			click = true;
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0; i--)
				Frame ();
		}

		public static void Frame ()
		{
			frame++;
			Input.up = click;
			click = false;
			Camera cam = Input.up ? Camera.main : null;
			RaycastHit hit;
			if (cam && Physics.Raycast (cam.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity))
				hit.collider.SendMessage ("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			foreach (MonoBehaviour b in Live ())
				if (!b.started && b.enabled) {
					b.started = true;
					b.Receive ("Start", null);
				}
			Call ("FixedUpdate");
			Call ("Update");
			foreach (Coroutine co in coroutines.ToArray ())
				if (co.frame != frame && !co.Step ())
					coroutines.Remove (co);
			Draws.Clear ();
			Call ("OnGUI");
			foreach (Object o in destroying.ToArray ())
				Object.DestroyImmediate (o);
			destroying.Clear ();
			Input.up = false;
			if (level != null) {
				string name = level;
				level = null;
				foreach (GameObject g in objects.ToArray ())
					if (!g.keep && g.transform.parent == null)
						g.Remove ();
				Application.loadedLevelName = name;
				if (LoadScene != null)
					LoadScene (name);
				if (loading != null)
					loading.isDone = true;
				loading = null;
			}
		}

		static MonoBehaviour[] Live ()
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		static void Call (string message)
		{
			foreach (MonoBehaviour b in Live ())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					b.Receive (message, null);
		}
	}

	/// <summary>A running coroutine; it ends with its behaviour's object.</summary>
	public sealed class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		float until;
		internal int frame;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>Runs to the next yield once what it waits for is done; false when it has ended.</summary>
		internal bool Step ()
		{
			if (!owner)
				return false;
			if (wait is WaitForSeconds && Time.time + 0.0001f < until || wait is AsyncOperation && !((AsyncOperation)wait).isDone)
				return true;
			frame = Engine.frame;
			if (!routine.MoveNext ())
				return false;
			wait = routine.Current;
			if (wait is WaitForSeconds)
				until = Time.time + ((WaitForSeconds)wait).seconds;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
