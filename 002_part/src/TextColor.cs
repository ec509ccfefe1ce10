using UnityEngine;

public class TextColor : MonoBehaviour {

	public Color color;

	// Use this for initialization
	private void Awake () {
		// .material makes a per-object copy, so other meshes sharing the material keep their
		// colour.
		transform.GetComponent<MeshRenderer>().material.SetColor("_Color",color);
	}
}
