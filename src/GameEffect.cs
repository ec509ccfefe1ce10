/*
 * Keeps its GameObject across scene loads and plays its audio every play_time seconds, except in
 * the shop scene.
 */
using UnityEngine;

[System.Serializable]
public class GameEffect : MonoBehaviour {
	public float play_time = 10;
	private float play_time_cur = 0;
	public virtual void Start () {
		DontDestroyOnLoad(gameObject);	
	}
	
	public virtual void Update () {
		if( Time.time-play_time_cur >= play_time )
		{
			Debug.Log("Effect PLAY");
			// The timer resets in the shop scene too, so a skipped turn waits a full period.
			play_time_cur = Time.time;
			if( Application.loadedLevelName != "Fantasy Gun Master Shop" )
				audio.Play();
		}
	}
}
