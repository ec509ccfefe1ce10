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
	
	public virtual void Update () {
		// Each frame adds its rate; when the interval runs out, the average is shown and the
		// count starts again.
		timeleft -= Time.deltaTime;
		accum += 1 / Time.deltaTime;
		frames++;
		if( timeleft <= 0 )
		{
			guiText.text = (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
