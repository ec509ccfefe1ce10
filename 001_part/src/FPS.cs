using UnityEngine;

[System.Serializable]
public class FPS : MonoBehaviour {
	public float updateInterval = 0.5f; // 초당 FPS 체크...
	private float accum = 0; // FPS 누적 체크...
	private int frames = 0; // 현재 프레임 체크...
	private float timeleft; // 시간...
	
	public virtual void Start () {
		// Without a GUIText the component disables itself.
		if( !guiText )
		{
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
		}
	    else
        {
        	timeleft = updateInterval; // FPS 및 프레임 시간 체크...
            guiText.text = string.Empty; // FPS 표시...
        }
	}
}
