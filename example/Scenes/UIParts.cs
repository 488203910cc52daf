// Small builders shared by the scenes' interface parts: NGUI objects on the UI layer.
using UnityEngine;

public static class UIParts
{
	// The UI layer: the only layer the fight's UICamera sends touches to (the zombies' hit boxes lie on layer 8).
	public const int UILayer = 5;

	public static GameObject Make(string name, Transform parent, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.layer = UILayer;
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		if (!active) go.SetActive(false);
		return go;
	}

	public static UILabel Label(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		UILabel l = Make(name, parent, x, y).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	public static UISlicedSprite Sprite(GameObject go, string spriteName)
	{
		UISlicedSprite s = go.AddComponent<UISlicedSprite>();
		s.spriteName = spriteName;
		return s;
	}

	public static BoxCollider Box(GameObject go, float w, float h, float depth)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(w, h, depth);
		return c;
	}

	public static UIButtonMessage Message(GameObject button, GameObject target, string functionName)
	{
		UIButtonMessage m = button.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = functionName;
		return m;
	}
}
