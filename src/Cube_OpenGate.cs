/*
 * A Friend-tagged collider entering this trigger sends Open to open_gate, and a missing receiver
 * is not an error.
 */
using UnityEngine;

[System.Serializable]
public class Cube_OpenGate : MonoBehaviour {
	public GameObject open_gate;
	public virtual void OnTriggerEnter ( Collider other ) {
		if( other.tag == "Friend" )
			open_gate.SendMessage("Open", SendMessageOptions.DontRequireReceiver);
	}
}
