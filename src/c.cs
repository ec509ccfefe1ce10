/*
 * On Start, replaces the renderer's main texture with a Resources texture named texture_name plus
 * a number, and an empty texture_name leaves the texture unchanged.
 */
using UnityEngine;

[System.Serializable]
public class c : MonoBehaviour {
	public string texture_name;
	public virtual void Start () {
		ChangeTexture();
	}
	
	public virtual void ChangeTexture () {
		if( texture_name == string.Empty )
			return;
		// The name "robot_" uses the saved ROBOT_SKIN value, which is 0 if unset, so skin 3 loads
		// robot_3; any other name gets a random number from 1 to 9.
		if( texture_name == "robot_" )
			renderer.material.mainTexture = 
				Resources.Load(texture_name + PlayerPrefs.GetInt("ROBOT_SKIN")) as Texture;
		else
			renderer.material.mainTexture = 
				Resources.Load(texture_name + Random.Range(1, 10)) as Texture;
	}
}
