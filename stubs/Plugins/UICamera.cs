// Replacement of NGUI's UICamera (touch input), written from the game's calls: the host feeds touches through Press / Drag / Release / Click.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the host's touches into NGUI's messages. Each call names the object under the touch and
/// the world point touched: lastHit becomes a hit on that object's collider at that point, and
/// currentTouchID the touch's id; then, as NGUI does, the object that was pressed receives
/// OnPress(true), OnDrag(Vector2 delta) (delta = change of the world point), OnPress(false) and,
/// when the release is on the pressed object and the touch never moved more than clickThreshold
/// from where it was pressed, OnClick. A press while other touches are held gets the lowest free
/// touch id (0, 1, ...), so two players can hold at once.
/// </summary>
public class UICamera : MonoBehaviour
{
	/// <summary>The last hit: collider, point and transform of the object under the touch.</summary>
	public static RaycastHit lastHit;

	/// <summary>Id of the touch being handled (-1 before any).</summary>
	public static int currentTouchID = -1;

	/// <summary>World distance a touch may move and still click on release.</summary>
	public static float clickThreshold = 0.1f;

	class Touch
	{
		public int id;
		public GameObject pressed;
		public Vector3 pressPoint;
		public Vector3 lastPoint;
		public bool movedFar;
	}

	static readonly List<Touch> touches = new List<Touch>();

	/// <summary>A touch goes down on go at worldPoint.</summary>
	public static void Press(GameObject go, Vector3 worldPoint)
	{
		touches.RemoveAll(t => !t.pressed || !t.pressed.activeInHierarchy);
		int id = 0;
		while (touches.Exists(t => t.id == id)) id++;
		Touch touch = new Touch { id = id, pressed = go, pressPoint = worldPoint, lastPoint = worldPoint };
		touches.Add(touch);
		SetHit(go, worldPoint, touch);
		Notify(go, "OnPress", true);
	}

	/// <summary>The held touch (the one that pressed go, else the one nearest worldPoint) moves onto go at worldPoint.</summary>
	public static void Drag(GameObject go, Vector3 worldPoint)
	{
		Touch touch = FindTouch(go, worldPoint);
		if (touch == null) return;
		DragTouch(touch, go, worldPoint);
	}

	/// <summary>
	/// The held touch (the one that pressed go, else the one nearest worldPoint) lifts on go at worldPoint: a drag
	/// first if the point moved, then OnPress(false) and maybe OnClick to the pressed object.
	/// </summary>
	public static void Release(GameObject go, Vector3 worldPoint)
	{
		Touch touch = FindTouch(go, worldPoint);
		if (touch == null) return;
		if (Vector3.Distance(worldPoint, touch.lastPoint) > 0f) DragTouch(touch, go, worldPoint);
		touches.Remove(touch);
		SetHit(go, worldPoint, touch);
		Notify(touch.pressed, "OnPress", false);
		if (go == touch.pressed && !touch.movedFar)
			Notify(touch.pressed, "OnClick", null);
	}

	/// <summary>A tap on go at its position: Press then Release.</summary>
	public static void Click(GameObject go)
	{
		Click(go, go.transform.position);
	}

	/// <summary>A tap on go at worldPoint: Press then Release.</summary>
	public static void Click(GameObject go, Vector3 worldPoint)
	{
		Press(go, worldPoint);
		Release(go, worldPoint);
	}

	/// <summary>The touch that pressed go; else the held touch whose last point is nearest worldPoint.</summary>
	static Touch FindTouch(GameObject go, Vector3 worldPoint)
	{
		Touch best = null;
		float min = float.MaxValue;
		foreach (Touch t in touches)
		{
			if (go && t.pressed == go) return t;
			float d = Vector3.Distance(t.lastPoint, worldPoint);
			if (d < min) { min = d; best = t; }
		}
		return best;
	}

	static void DragTouch(Touch touch, GameObject go, Vector3 worldPoint)
	{
		Vector3 delta = worldPoint - touch.lastPoint;
		touch.lastPoint = worldPoint;
		if (Vector3.Distance(worldPoint, touch.pressPoint) > clickThreshold) touch.movedFar = true;
		SetHit(go, worldPoint, touch);
		Notify(touch.pressed, "OnDrag", new Vector2(delta.x, delta.y));
	}

	static void SetHit(GameObject go, Vector3 worldPoint, Touch touch)
	{
		RaycastHit hit = new RaycastHit();
		hit.point = worldPoint;
		hit.collider = go ? go.collider : null;
		lastHit = hit;
		currentTouchID = touch.id;
	}

	static void Notify(GameObject go, string message, object arg)
	{
		if (!go || !go.activeInHierarchy) return;
		if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}
}
