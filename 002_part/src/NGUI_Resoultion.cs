using UnityEngine;

public class NGUI_Resoultion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find("Camera");
		
		Camera cam = go.GetComponent<Camera>();
		float width = 480.0f / Screen.width;
		float height = 320.0f / Screen.height;	
		// The larger ratio wins so the whole 480x320 layout fits: a 960x480 screen gives 0.5 and
		// 0.667, so 0.667.
		float scale = width>height?width:height;
		cam.orthographicSize = scale;
	}
}
