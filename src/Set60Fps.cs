using UnityEngine;

public class Set60Fps : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This is app-wide, so one instance in the first scene is enough.
		Application.targetFrameRate = 60;
	}
}
