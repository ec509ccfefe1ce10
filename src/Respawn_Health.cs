/*
 * In Start, places one copy of the health prefab at every Transform found by
 * GetComponentsInChildren. That includes this object's own transform as well as its children.
 */
using UnityEngine;

[System.Serializable]
public class Respawn_Health : MonoBehaviour
{
	public GameObject health;
	

	public virtual void Start ()
	{
		Component[] components = GetComponentsInChildren (typeof(Transform));
		foreach (Transform obj in components) {
			Instantiate (health, obj.position, obj.rotation);
		}
	}
	
	public virtual void Main ()
	{
	}
}
