/*
 * Shows or hides this object's UISprite by setting its enabled flag.
 */
using UnityEngine;

public class SpriteOnOff : MonoBehaviour {

	private void SetEnable(bool flag)
    {
        this.GetComponent<UISprite>().enabled = flag;
    }
}
