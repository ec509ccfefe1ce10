/*
 * Starts or stops the warning audio source through Play(bool). Respawn_Rocket sends this "Play"
 * message to the player object.
 */
using UnityEngine;

[System.Serializable]
public class PlayerWarning : MonoBehaviour
{
	public AudioSource warning;
	

	public virtual void Start ()
	{
	}
	

	public virtual void Update ()
	{
	}
	
	public virtual void Play (bool flag)
	{
		if (flag) {
			warning.Play ();
		} else {
			warning.Stop ();
		}
	}
	
	public virtual void Main ()
	{
	}
}
