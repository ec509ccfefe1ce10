/*
 * Spawns enemies from a random prefab in respawns, one living instance per spawner at a time.
 * FixedUpdate spawns when the player stands strictly between create_range_min (50) and
 * create_range_max (60) from this spawner and the create_time (30 s) cooldown has passed. Create
 * also refuses when total_enemy_count or more objects tagged Enemy exist, or when the
 * respawn_count limit is reached.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Respawn_Zombie : MonoBehaviour
{
	// 자동생성 활성화
	public GameObject[] respawns;
	private Transform target;
	public float create_range_max;
	public float create_range_min;
	public float create_time;
	private float respawn_time;
	private bool createZonInFlag;
	private bool createZonOutFlag;
	private bool createFlag;
	public int respawn_count_max;
	private int respawn_count;
	public bool start_create_flag;
	private GameObject zombie_ins;
	public int total_enemy_count;
	

	public Respawn_Zombie ()
	{
		create_range_max = 60;
		create_range_min = 50;
		create_time = 30;
		createZonOutFlag = true;
		respawn_count_max = 99;
		total_enemy_count = 6;
	}
	

	public virtual void Start ()
	{
		if (respawns.Length == 0) {
			// With no prefabs the component is disabled, so FixedUpdate never runs and Create
			// never indexes an empty array.
			enabled = false;
			return;
		}
		
		// 경과된 시간에 부활 시간만큼을 빼준다. / 초기 시작시 바로 보스 생성 할 수 있도록.
		respawn_time = -create_time;
		// 캐릭터 정보 가져오기
		target = GameObject.FindGameObjectWithTag ("Player").transform;
		
		if (start_create_flag) {
			Create ();
		}
	}
	

	public virtual void FixedUpdate ()
	{
		if (zombie_ins) {
			return;
		}
		
		// 캐릭터와 부활 위치간의 거리를 계산한다.
		Vector3 diff = transform.position - target.position;
		float curDistance = diff.magnitude;
		
		// 캔디조건이 범위사이이고 경과시간이 초과일 경우
		if (!(curDistance <= create_range_min) && !(curDistance >= create_range_max) && !(Time.time <= respawn_time + create_time)) {
			Create ();
		}
	}
	
	public virtual void Create ()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (enemies.Length < total_enemy_count) {
			// A respawn_count_max of 99 means unlimited. Any other value caps the total spawns of
			// this spawner.
			if (respawn_count < respawn_count_max || respawn_count_max == 99) {
				// The int Random.Range excludes its maximum, so every index of respawns can be
				// chosen.
				zombie_ins = (GameObject)Instantiate (respawns [UnityEngine.Random.Range(0, respawns.Length)], transform.position, transform.rotation);
				// 객체생성 
				respawn_time = Time.time;
				createFlag = false;
				respawn_count++;
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
