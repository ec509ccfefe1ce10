using UnityEngine;

public partial class TextColor : MonoBehaviour {

	// Use this for initialization
	private void Awake () {
		// .material makes a per-object copy, so other meshes sharing the material keep their
		// colour.
		transform.GetComponent<MeshRenderer>().material.SetColor("_Color",color);
	}
}
