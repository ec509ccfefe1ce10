/*
 * Walks this object forward once Set_Play_Flag is received. OpenGate in Mode_Select sends that
 * message. Each frame, CharacterController.SimpleMove moves it along its facing at speed units per
 * second with gravity applied. The step sound replays every walk_time (0.7 s).
 */
using UnityEngine;

[System.Serializable]
public class SimpleMove : MonoBehaviour
{
	// The speed when walking
	public float speed;
	private bool play_flag;
	private float walk_time;
	private float walk_time_cur;
	

	public SimpleMove ()
	{
		speed = 3.0f;
		walk_time = 0.7f;
	}
	

	public virtual void Start ()
	{
	}
	

	public virtual void Update ()
	{
		if (!play_flag) {
			return;
		}
		
		// Needs a CharacterController on the same object, fetched again each frame.
		CharacterController controller = GetComponent<CharacterController> ();
		
		Vector3 moveDirection = transform.TransformDirection (Vector3.forward);
		controller.SimpleMove (moveDirection * speed);	
		
		// Example: with a last step at 5.0 s, the sound next plays on the first frame at or after
		// 5.7 s.
		if (walk_time <= Time.time - walk_time_cur) {
			audio.Play ();
			walk_time_cur = Time.time;
		}
	}
	
	public virtual void Set_Play_Flag (bool flag)
	{
		play_flag = flag;
		// Plays the walk clip and a sound whether flag is true or false.
		animation.Play ("walk");	
		audio.Play ();
	}
	
	public virtual void Main ()
	{
	}
}
