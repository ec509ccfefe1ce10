/*
 * On Awake, switches screens no larger than 960x640 to fullscreen 480x320, then loads scene
 * "Default2".
 */
using UnityEngine;

[System.Serializable]
public class Resolution : MonoBehaviour
{
	public virtual void Awake ()
	{
		// SD급 해상도로
		if (Screen.width <= 960 && Screen.height <= 640) {
			// Example: 800x480 becomes 480x320. A screen of 1280x720 fails the width check and is
			// left unchanged.
			Screen.SetResolution (480, 320, true);
		}
		
		Application.LoadLevel ("Default2");
	}
	
	public virtual void Main ()
	{
	}
}
