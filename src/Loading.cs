/*
 * Draws a full-screen fade texture and a centered, cycling loading picture above other GUI, while
 * Start places the object and calls Loading_Scene.
 */
using UnityEngine;

[System.Serializable]
public class Loading : MonoBehaviour {
	public Texture2D[] loading_Texture;
	public Texture2D fadeOutTexture;
	private int loading_count = 0;
	private bool loading_flag = false;
	
	public virtual void Start () {
		transform.position = new Vector3(0.5f, 0.5f, -11);
		Loading_Scene();
	}
	
	public virtual void OnGUI () {
		if( loading_Texture.Length <= 0 )
			return;
		
		// A lower depth draws over scripts that have a higher GUI.depth.
		GUI.depth = -100;
		if( fadeOutTexture )
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		GUI.DrawTexture(new Rect(Screen.width/2 - loading_Texture[loading_count].width/2, 
				Screen.height/2 - loading_Texture[loading_count].height/2, 
					loading_Texture[loading_count].width, loading_Texture[loading_count].height), 
						loading_Texture[loading_count]);
		// OnGUI can run several times per frame, once per GUI event, so the picture advances per
		// event rather than per frame.
		loading_count++;
		if( loading_count >= loading_Texture.Length )
			loading_count = 0;
	}
	
	public virtual void Loading_Scene () {
		
	}
	
	public virtual void Move_Scene ( string scene ) {
		
	}
}
