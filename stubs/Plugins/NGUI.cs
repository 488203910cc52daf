// Replacement of NGUI's widgets (UIWidget, UILabel, UISlicedSprite, UISlider, UIScrollBar), UIButtonMessage and NGUITools, written from the game's calls.
using System;
using UnityEngine;

/// <summary>Base of the widgets: a colour with its alpha. Nothing is drawn.</summary>
public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

/// <summary>A text label: keeps its text and colour.</summary>
public class UILabel : UIWidget
{
	public string text = "";
}

/// <summary>A sliced sprite: keeps its sprite name, colour and alpha; `enabled` says whether it shows.</summary>
public class UISlicedSprite : UIWidget
{
	public string spriteName = "";
}

/// <summary>
/// A slider: sliderValue is clamped to 0..1; on a change, and once at Start, it sends
/// functionName(float value) to eventReceiver. A touch (press / drag) sets it from the touched point.
/// </summary>
public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set { Set(value, false); }
	}

	void Start()
	{
		Set(mValue, true);
	}

	// A touch on the slider moves it to the touched point, as NGUI does: its BoxCollider is the track
	// (left end 0, right end 1).
	void OnPress(bool pressed) { if (pressed) SetFromTouch(); }
	void OnDrag(Vector2 delta) { SetFromTouch(); }

	void SetFromTouch()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		float width = box ? box.size.x * transform.lossyScale.x : 0f;
		if (width > 0f) sliderValue = (UICamera.lastHit.point.x - transform.position.x) / width + 0.5f;
	}

	void Set(float value, bool force)
	{
		float v = value < 0f ? 0f : (value > 1f ? 1f : value);
		if (!force && v == mValue) return;
		mValue = v;
		if (eventReceiver && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>A scroll bar: scrollValue clamped to 0..1.</summary>
public class UIScrollBar : MonoBehaviour
{
	float mValue;

	public float scrollValue
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

/// <summary>
/// A button that sends functionName to target (itself when target is null) on a click, or on
/// press / release when trigger says so. The sender's GameObject goes as the argument, as NGUI does.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject to = target ? target : gameObject;
		to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>The NGUITools helpers the game calls.</summary>
public static class NGUITools
{
	/// <summary>Volume of NGUI's own UI sounds (0..1).</summary>
	public static float soundVolume = 1f;

	/// <summary>The component T on go itself or on its nearest parent that has one; null if none.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (!go) return null;
		Transform t = go.transform;
		while (t)
		{
			T comp = t.gameObject.GetComponent<T>();
			if (comp) return comp;
			t = t.parent;
		}
		return null;
	}

	/// <summary>True when go exists and is active in the hierarchy.</summary>
	public static bool GetActive(GameObject go)
	{
		return go && go.activeInHierarchy;
	}

	/// <summary>
	/// Activates or deactivates go. On activation, when none of its children is active itself,
	/// the children are activated too (recursively), as NGUI does.
	/// </summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (!go) return;
		if (state) Activate(go.transform);
		else go.SetActive(false);
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		bool anyChildActive = false;
		bool anyChild = false;
		foreach (Transform child in t)
		{
			anyChild = true;
			if (child.gameObject.activeSelf) { anyChildActive = true; break; }
		}
		if (!anyChild || anyChildActive) return;
		foreach (Transform child in t) Activate(child);
	}
}
