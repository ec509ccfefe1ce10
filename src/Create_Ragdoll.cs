/*
 * When a Player-tagged collider enters this trigger, Create is called on every assigned
 * Respawn_Ragdoll, and the trigger removes itself after create_count entries.
 */
using UnityEngine;

[System.Serializable]
public class Create_Ragdoll : MonoBehaviour {
	public Respawn_Ragdoll[] ragdoll; // 리스폰 한 좀비 이펙트들...
	public int create_count = 0;
	private int create_count_cur = 0;
	public virtual void OnTriggerEnter ( Collider other ) {
		if( other.tag == "Player" ) {
			foreach( Respawn_Ragdoll obj in ragdoll )
				obj.Create();
			create_count_cur = create_count_cur+1;
			// With create_count left at 0, the first entry already reaches the limit.
			if( create_count_cur >= create_count )
				Destroy(gameObject);
		}
	}
}
