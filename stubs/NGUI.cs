// Stand-in for NGUI's UISprite, which no registry serves: a behaviour that can be switched on and off.
using UnityEngine;

public class UISprite : MonoBehaviour
{
}
