/*
 * Destructible radar that triggers rockets. Every rocket_shoot_time (180 s), Update sends
 * Shoot_Rocket to the Respawn_Rocket object. When Damage brings health to 0, the radar explodes
 * and tells Respawn_Radar to start its respawn timer. It also awards 5 kills through the Info
 * object and destroys itself.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Rocket_Radar : MonoBehaviour
{
	public float health;
	public GameObject explosion;
	public float rocket_shoot_time;
	private float rocket_shoot_cur;
	private GameObject info;
	

	public Rocket_Radar ()
	{
		rocket_shoot_time = 180;
	}
	

	public virtual void Start ()
	{
		rocket_shoot_cur = Time.time;
		info = GameObject.Find ("Info");
	}
	
	public virtual void Damage (float damage)
	{
		// A radar already at 0 has exploded and waits for its destroy.
		if (health <= 0)
			return;
		// Clamping at 0 keeps health from going negative, so the guard above catches any later
		// hits.
		health = Mathf.Max (0, health - damage);
		
		if (health <= 0) {
			Instantiate (explosion, transform.position, transform.rotation);
			// Finds the spawner by name. An object named Respawn_Radar must exist, or Find returns
			// null.
			GameObject.Find ("Respawn_Radar").SendMessage ("Set_Destroy_Time", SendMessageOptions.DontRequireReceiver);
			info.SendMessage ("KillCountADD", 5, SendMessageOptions.DontRequireReceiver);
			Destroy (gameObject);
		}
	}
	

	public virtual void Update ()
	{
		// Example: a radar spawned at 10 s fires at 190 s, then at 370 s, with the timer
		// restarting from each shot.
		if (Time.time >= rocket_shoot_time + rocket_shoot_cur) {
			rocket_shoot_cur = Time.time;
			GameObject.Find ("Respawn_Rocket").SendMessage ("Shoot_Rocket", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void Main ()
	{
	}
}
