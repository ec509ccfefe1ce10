/*
 * Spawns homing threats one at a time. While rocket_ins still exists, FixedUpdate does nothing.
 * Once the rocket is gone, the player's warning and the radar indicator are switched off, and a
 * new rocket may spawn after the create_time cooldown. The first prefab is used when the player is
 * high up, the second when the player is far away. Each spawn sends Play(true) to the player and
 * Radar_Rocket_Shot(true) to the Info object. Shoot_Rocket forces an immediate spawn of the first
 * prefab when Rocket_Radar sends the message.
 */
using UnityEngine;

[System.Serializable]
public class Respawn_Rocket : MonoBehaviour
{
	public GameObject[] respawns;
	public float create_range_min;
	public float create_range_max;
	public float create_time;
	private Transform target;
	private float respawn_time;
	private GameObject rocket_ins;
	private bool warning_flag;
	private GameObject info;
	

	public Respawn_Rocket ()
	{
		create_range_min = 130;
		create_range_max = 300;
		create_time = 30;
	}
	

	public virtual void Start ()
	{
		// Starting at -create_time means respawn_time + create_time is 0, so the first spawn is
		// allowed as soon as Time.time is above 0.
		respawn_time = -create_time;
		// 캐릭터 정보 가져오기
		target = GameObject.FindGameObjectWithTag ("Player").transform;
		info = GameObject.Find ("Info");
	}
	

	public virtual void FixedUpdate ()
	{
		// A destroyed rocket compares as false in Unity, so this waits for the current rocket to
		// be gone.
		if (rocket_ins) {
			return;
		}
		
		if (warning_flag) {
			target.SendMessage ("Play", false, SendMessageOptions.DontRequireReceiver);
			info.SendMessage ("Radar_Rocket_Shot", false, SendMessageOptions.DontRequireReceiver);
		}
		
		// 캐릭터와 부활 위치간의 거리를 계산한다.
		Vector3 diff = transform.position - target.position;
		// Only used by the second branch, which checks distance from this spawner.
		float curDistance = diff.magnitude;
			
		// 캔디조건이 Y값이 일정 값 초과이고 경과시간이 초과일 경우
		if (!(target.position.y <= create_range_min) && !(Time.time <= respawn_time + create_time)) {
			// 객체생성 
			rocket_ins = (GameObject)Instantiate (respawns [0], transform.position, Quaternion.identity);
			respawn_time = Time.time;
				
			Debug.Log ("Create Rocket");
			target.SendMessage ("Play", true, SendMessageOptions.DontRequireReceiver);
				
			info.SendMessage ("Radar_Rocket_Shot", true, SendMessageOptions.DontRequireReceiver);
			warning_flag = true;
		} else if (!(curDistance <= create_range_max) && !(Time.time <= respawn_time + create_time)) { // 캔디조건이 플레이어 범위 밖이고 경과시간이 초과일 경우
			// 객체생성 
			rocket_ins = (GameObject)Instantiate (respawns [1], transform.position, Quaternion.identity);
			respawn_time = Time.time;
					
			Debug.Log ("Create Rocket");
			target.SendMessage ("Play", true, SendMessageOptions.DontRequireReceiver);
				
			info.SendMessage ("Radar_Rocket_Shot", true, SendMessageOptions.DontRequireReceiver);
			warning_flag = true;
		}
	}
	
	public virtual void Shoot_Rocket ()
	{
		// 객체생성 
		rocket_ins = (GameObject)Instantiate (respawns [0], transform.position, Quaternion.identity);
		respawn_time = Time.time;
			
		Debug.Log ("Create Rocket");
		target.SendMessage ("Play", true, SendMessageOptions.DontRequireReceiver);
			
		info.SendMessage ("Radar_Rocket_Shot", true, SendMessageOptions.DontRequireReceiver);
		warning_flag = true;
	}
	
	public virtual void Main ()
	{
	}
}
