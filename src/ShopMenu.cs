/*
 * Start, Update and Main are all empty, so this component adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class ShopMenu : MonoBehaviour
{
	public virtual void Start ()
	{
	}
	

	public virtual void Update ()
	{
	}
	
	public virtual void Main ()
	{
	}
}
