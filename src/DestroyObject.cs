/*
 * Removes its own GameObject destroy_time seconds after Start, five seconds by default.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyObject : MonoBehaviour {
	public float destroy_time = 5.0f;
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds(destroy_time);
		Destroy(gameObject);
	}
}
