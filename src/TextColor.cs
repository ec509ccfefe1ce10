using UnityEngine;

[System.Serializable]
public partial class TextColor : MonoBehaviour
{
	/// <summary>
	/// t is not used; color is set on the material in Awake.
	/// </summary>
	public TextMesh t;
	public Color color;
	

	public virtual void Start ()
	{
	}
	
	public virtual void OnMouseDown ()
	{
		Debug.Log ("OnMouseDown");
	}

	public virtual void Update ()
	{
		if (Input.GetButtonDown ("Fire1")) {
			
			// The world point is cast forward along +Z, not along the camera ray.
			Vector3 ray = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, Vector3.forward, out hit, Mathf.Infinity)) {
				Debug.Log (hit.transform.gameObject);
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
