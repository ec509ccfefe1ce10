/*
 * Fits the camera on the object named Camera to the screen size at start.
 */
using UnityEngine;

public class NGUI_Resoultion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find("Camera");
		
		Camera cam = go.GetComponent<Camera>();
		float widthRatio = 480.0f / Screen.width;
		float heightRatio = 320.0f / Screen.height;	
		// The larger ratio wins: on 960x480 the ratios are 0.5 and about 0.67, so the scale is
		// about 0.67.
		float scale = widthRatio>heightRatio?widthRatio:heightRatio;
		cam.orthographicSize = scale;
	}
}
