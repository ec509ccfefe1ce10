using UnityEngine;

[System.Serializable]
public class Rotate_Object : MonoBehaviour
{
	public float speed;
	

	public Rotate_Object ()
	{
		speed = 1.0f;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Speed is in degrees per second about the Y axis.
		transform.Rotate (Vector3.up * Time.deltaTime * speed); 
	}
	
	public virtual void Main ()
	{
	}
}
