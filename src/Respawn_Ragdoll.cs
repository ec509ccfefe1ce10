/*
 * Create spawns a new ragdoll at this object's pose on every call. Nothing limits how many can
 * exist.
 */
using UnityEngine;

[System.Serializable]
public class Respawn_Ragdoll : MonoBehaviour
{
	public GameObject ragdoll;
	

	public virtual void Start ()
	{
	}
	
	public virtual void Create ()
	{
		Debug.Log ("Ragdoll Create");
		// 객체생성
		Instantiate (ragdoll, transform.position, transform.rotation);
	}
	
	public virtual void Main ()
	{
	}
}
