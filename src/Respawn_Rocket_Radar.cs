/*
 * Keeps at most one Rocket_Radar in the scene. Once create_time (3 s) has passed since Start, or
 * since the last radar was destroyed, Update spawns a new one at a random child transform. The
 * radar reports its death by sending Set_Destroy_Time to the object named Respawn_Radar, which
 * resets the timer and clears the reference.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Respawn_Rocket_Radar : MonoBehaviour
{
	public GameObject Rocket_Radar;
	public float create_time;
	private float create_time_cur;
	private int create_num = 0;
	private GameObject rocket_radar_ins = null;
	

	public Respawn_Rocket_Radar ()
	{
		create_time = 3f;
	}
	

	public virtual void Start ()
	{
		create_time_cur = Time.time;
	}
	

	public virtual void Update ()
	{
		// rocket_radar_ins is only cleared by Set_Destroy_Time, so a radar removed any other way
		// leaves this null check false.
		if (rocket_radar_ins == null && !(Time.time < create_time_cur + create_time)) {
			Transform spawn_point = Position (create_num);
			rocket_radar_ins = (GameObject)Instantiate (Rocket_Radar, spawn_point.position, spawn_point.rotation);
		}
	}
	
	public virtual Transform Position (int cur)
	{
		Component[] components = GetComponentsInChildren (typeof(Transform));
		int n = 0;
		
		while (true) {
			// Random.Range with ints excludes the upper bound, so n runs from 1 to Length-1. Index
			// 0, this object's own transform, is never picked, which means at least one child is
			// needed. With create_num fixed at 0, the first draw always passes.
			n = UnityEngine.Random.Range (1, components.Length);
			
			if (cur != n) {
				break;	
			}
		}
		
		return components [n].transform;
	}
	
	public virtual void Set_Destroy_Time ()
	{
		create_time_cur = Time.time;
		rocket_radar_ins = null;
	}
	
	public virtual void Main ()
	{
	}
}
