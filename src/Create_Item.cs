/*
 * Spawns a random item prefab half a unit above the point passed to Create, or nothing at all.
 */
using UnityEngine;

[System.Serializable]
public class Create_Item : MonoBehaviour {
	public GameObject[] item;
	public virtual void Create ( Vector3 point ) {
		point.y += 0.5f;
		// Rolls 0 to 10: a roll of 8 to 10 gives item[2], 6 or 7 gives item[1], 0 gives item[0],
		// and 1 to 5 spawns nothing.
		int num = Random.Range(0, 11);
		if( num >= 8 )
			Instantiate(item[2], point, Quaternion.identity);
		else if( num >= 6 )
		{
			Debug.Log("Create Item");
			Instantiate(item[1], point, Quaternion.identity);
		}
		else if( num == 0 )
			Instantiate(item[0], point, Quaternion.identity);
	}
}
