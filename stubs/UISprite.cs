// Stand-in for NGUI's UISprite widget: only the sprite's name, which the host shows as text.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}
