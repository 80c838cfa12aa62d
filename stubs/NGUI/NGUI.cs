// Stand-in for NGUI, a third-party UI kit that no registry serves: a sprite's colour and a
// label's text, which nothing here draws.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public Color color;
}

public class UILabel : MonoBehaviour {
	public string text;
}
