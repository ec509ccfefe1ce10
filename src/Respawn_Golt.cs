/*
 * Spawns the respawns prefab exactly once at this object's position and rotation. The spawn
 * happens when the player is at least create_range_max (80) away and Time.time has reached
 * create_time (30). create_flag blocks all later spawns.
 */
using UnityEngine;

[System.Serializable]
public class Respawn_Golt : MonoBehaviour
{
	public GameObject respawns;
	public float create_range_max;
	/// <summary>
	/// Compared directly against Time.time, so it is an absolute time since the game started, not a
	/// delay after this object appears.
	/// </summary>
	public float create_time;
	private Transform target;
	private bool create_flag;
	

	public Respawn_Golt ()
	{
		create_range_max = 80;
		create_time = 30;
	}
	

	public virtual void Start ()
	{
		// Requires an object tagged Player when this starts, because FixedUpdate reads target
		// every step.
		target = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	

	public virtual void FixedUpdate ()
	{
		if (create_flag) {
			return;
		}
		
		// 캐릭터와 부활 위치간의 거리를 계산한다.
		Vector3 diff = transform.position - target.position;
		float curDistance = diff.magnitude;
		
		// 범위보다 멀고 경과시간이 초과시 부활
		if (!(curDistance < create_range_max) && !(Time.time < create_time)) {
			Create ();
		}
	}
	
	public virtual void Create ()
	{
		create_flag = true;
		// 객체생성
		Instantiate (respawns, transform.position, transform.rotation);
	}
	
	public virtual void Main ()
	{
	}
}
