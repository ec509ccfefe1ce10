// Stand-in for the Unity engine's script API, not the engine: only the members the game's
// scripts call, written from those calls. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None, DontSave }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		public HideFlags hideFlags;

		public virtual string name { get; set; }

		/// <summary>A destroyed object is false, as the engine has it.</summary>
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return a || b ? ReferenceEquals (a, b) : true;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().FullName + ")";
		}

		/// <summary>Clones a GameObject with its children and components, active, at the given place.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = source.Clone (null, position - source.transform.position);
			clone.name = source.name + "(Clone)";
			clone.transform.rotation = rotation;
			// The clone is always made active here, unlike Unity, where it keeps the original's
			// active state; the cast above also takes only a GameObject, where Unity can clone a
			// component too.
			clone.active = true;
			return clone;
		}

		/// <summary>Destroyed at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			Engine.destroying.Add (obj);
		}

		public static void DestroyImmediate (Object obj)
		{
			if (obj)
				obj.Remove ();
		}

		internal virtual void Remove ()
		{
			destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		bool self = true;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = new Transform { gameObject = this };
			components.Add (transform);
		}

		public Transform transform { get; private set; }

		public Animation animation { get { return GetComponent<Animation> (); } }

		/// <summary>Setting it true runs the Awake of components not yet awake.</summary>
		public bool active {
			get { return self; }
			set {
				self = value;
				Wake ();
			}
		}

		internal bool activeInHierarchy {
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>The host's call: attaches a component, awake at once when the object is active.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Wake ();
			return component;
		}

		void Wake ()
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				if (!b.awake) {
					b.awake = true;
					b.Receive ("Awake", null);
				}
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Wake ();
		}

		internal GameObject Clone (Transform parent, Vector3 offset)
		{
			GameObject clone = new GameObject (name) { tag = tag, self = self };
			clone.transform.position = transform.position + offset;
			clone.transform.rotation = transform.rotation;
			clone.transform.parent = parent;
			foreach (Component c in components)
				if (!(c is Transform))
					clone.components.Add (c.Copy (clone));
			foreach (Transform child in transform.children)
				child.gameObject.Clone (clone.transform, offset);
			return clone;
		}

		internal override void Remove ()
		{
			destroyed = true;
			Engine.objects.Remove (this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.Where (g => g.activeInHierarchy && g.tag == tag).ToArray ();
		}

		/// <summary>Calls the named method on each script of the object; one that returns IEnumerator is started as a coroutine.</summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				received |= b.Receive (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		/// <summary>The object's own components first, then its active children's.</summary>
		public Component[] GetComponentsInChildren (Type type)
		{
			return components.Where (type.IsInstanceOfType).Concat (transform.children.Where (t => t.gameObject.activeInHierarchy).SelectMany (t => t.gameObject.GetComponentsInChildren (type))).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Animation animation { get { return GetComponent<Animation> (); } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public Component[] GetComponentsInChildren (Type type)
		{
			return gameObject.GetComponentsInChildren (type);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage (methodName, value, options);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			gameObject.SendMessage (methodName, options);
		}

		internal Component Copy (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}

		internal override void Remove ()
		{
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain world position: moving a parent leaves its children where they are, unlike
		/// Unity, where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public void Rotate (Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		/// <summary>Runs the routine at once to its first yield.</summary>
		public Coroutine StartCoroutine_Auto (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine (this, routine);
			if (coroutine.Step ())
				Engine.coroutines.Add (coroutine);
			return coroutine;
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		/// <summary>Calls the script's method of that name, public or not; false when it has none.</summary>
		internal bool Receive (string message, object value)
		{
			MethodInfo method = GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (m => m.Name == message && m.GetParameters ().Length <= 1);
			if (method == null)
				return false;
			object result = method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 1 ? new[] { value } : null, null);
			if (result is IEnumerator)
				StartCoroutine_Auto ((IEnumerator)result);
			return true;
		}
	}

	public class Collider : Behaviour
	{
		/// <summary>How far along the ray its box is met, or -1. BoxCollider: center and size about the position; else a unit box.</summary>
		internal float Cast (Vector3 origin, Vector3 direction)
		{
			BoxCollider box = this as BoxCollider;
			Vector3 center = transform.position + (box != null ? box.center : Vector3.zero);
			Vector3 half = (box != null ? box.size : Vector3.one) * 0.5f;
			float near = 0, far = Mathf.Infinity;
			for (int i = 0; i < 3; i++) {
				if (direction [i] == 0) {
					if (Math.Abs (origin [i] - center [i]) > half [i])
						return -1;
					continue;
				}
				float a = (center [i] - half [i] - origin [i]) / direction [i];
				float b = (center [i] + half [i] - origin [i]) / direction [i];
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			// A ray that starts inside the box gets near 0 and counts as a hit at distance 0,
			// unlike Unity, whose raycasts miss colliders they start inside.
			return near <= far ? near : -1;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class CharacterController : Collider
	{
		public bool SimpleMove (Vector3 speed)
		{
			// Moves by the full speed, y included, with no gravity or collision, and always
			// reports grounded, unlike Unity, which ignores y, adds gravity and reports whether it
			// is grounded.
			transform.position = transform.position + speed * Time.deltaTime;
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			// Stays playing until Stop, unlike Unity, where isPlaying turns false when the clip
			// ends.
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class AnimationState
	{
		public float time;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public bool Play ()
		{
			return isPlaying = true;
		}

		/// <summary>
		/// The clip name is ignored and the result is always true, unlike Unity, which plays that
		/// clip and gives false when it cannot.
		/// </summary>
		public bool Play (string animation)
		{
			return Play ();
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Material
	{
		public Texture mainTexture;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> ();

		public void SetColor (string propertyName, Color color)
		{
			colors [propertyName] = color;
		}

		public Color GetColor (string propertyName)
		{
			return colors [propertyName];
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class TextMesh : Component
	{
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv, uv2;
	}

	/// <summary>Orthographic: the screen's centre is the camera's position, half its height orthographicSize units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The enabled camera of the active object tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag ("MainCamera");
				Camera camera = g ? g.GetComponent<Camera> () : null;
				return camera && camera.enabled ? camera : null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float unit = orthographicSize * 2 / Screen.height;
			return transform.position + transform.rotation * new Vector3 ((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), transform.rotation * Vector3.forward);
		}
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, distance);
		}

		/// <summary>Finds the nearest enabled collider of an active object within distance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit ();
			direction = direction * (1 / direction.magnitude);
			foreach (GameObject g in Engine.objects.Where (o => o.activeInHierarchy))
				foreach (Collider c in g.components.OfType<Collider> ().Where (c => c.enabled)) {
					float at = c.Cast (origin, direction);
					if (at >= 0 && at <= distance) {
						distance = at;
						hitInfo.collider = c;
					}
				}
			return hitInfo.collider;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool up;

		public static bool GetMouseButtonUp (int button)
		{
			return up && button == 0;
		}

		public static bool GetButtonDown (string buttonName)
		{
			// True in the frame of a click's release, unlike Unity, where Fire1 reports down in
			// the frame it is pressed.
			return up && buttonName == "Fire1";
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02, so time is frames times 0.02, unlike Unity, where the frame time varies.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }

		public static float time { get { return Engine.frame * deltaTime; } }
	}

	public static class Screen
	{
		public static int width { get; private set; }

		public static int height { get; private set; }

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			// Applied at once, unlike Unity, which switches resolution only when the current frame
			// ends.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static string loadedLevelName { get; internal set; }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel (string name)
		{
			Engine.level = name;
		}

		public static AsyncOperation LoadLevelAsync (string levelName)
		{
			LoadLevel (levelName);
			return Engine.loading = new AsyncOperation ();
		}

		public static void OpenURL (string url)
		{
			// Only prints the address, unlike Unity, which opens it.
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit ()
		{
			// Only prints, unlike Unity, which closes the player.
			Console.WriteLine ("Quit");
		}
	}

	/// <summary>Kept for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}
	}

	public static class GUI
	{
		public static int depth;

		public static void DrawTexture (Rect position, Texture image)
		{
			Engine.Draws.Add ((position, image));
		}
	}

	public static class Resources
	{
		/// <summary>The game's art is missing: a blank texture named path.</summary>
		public static Object Load (string path)
		{
			// Never null, unlike Unity, which gives null when nothing is at path.
			return new Texture2D (1, 1) { name = path };
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}
}
