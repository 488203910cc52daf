// Replacement of NGUI's UICamera (touch input), written from the game's calls: the host feeds touches through Press / Drag / Release / Click.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the host's touches into NGUI's messages. A touch at a world point goes, as in NGUI, to the
/// object under it: a ray from the scene's UICamera through the point finds the nearest collider on
/// the camera's event layers; lastHit becomes that hit, and currentTouchID the touch's id. Then the
/// object that was pressed receives OnPress(true), OnDrag(Vector2 delta) (delta = change of the world
/// point), OnPress(false) and, when the release is on the pressed object and the touch never moved
/// more than clickThreshold from where it was pressed, OnClick. A press while other touches are held
/// gets the lowest free touch id (0, 1, ...), so two players can hold at once.
/// </summary>
public class UICamera : MonoBehaviour
{
	/// <summary>The last hit: collider, point and transform of the object under the touch.</summary>
	public static RaycastHit lastHit;

	/// <summary>Id of the touch being handled (-1 before any).</summary>
	public static int currentTouchID = -1;

	/// <summary>World distance a touch may move and still click on release.</summary>
	public static float clickThreshold = 0.1f;

	/// <summary>The layers whose colliders receive touches.</summary>
	public LayerMask eventReceiverMask = -1;

	static UICamera current;

	class Touch
	{
		public int id;
		public GameObject named, pressed;
		public Vector3 pressPoint;
		public Vector3 lastPoint;
		public bool movedFar;
	}

	static readonly List<Touch> touches = new List<Touch>();

	void Awake()
	{
		current = this;
	}

	/// <summary>
	/// A touch goes down at worldPoint, meant for go (the host's name for it); the object under the point
	/// is pressed and returned (null when nothing is there).
	/// </summary>
	public static GameObject Press(GameObject go, Vector3 worldPoint)
	{
		touches.RemoveAll(t => !t.pressed || !t.pressed.activeInHierarchy);
		int id = 0;
		while (touches.Exists(t => t.id == id)) id++;
		Touch touch = new Touch { id = id, named = go, pressPoint = worldPoint, lastPoint = worldPoint };
		touches.Add(touch);
		touch.pressed = SetHit(worldPoint, touch);
		Notify(touch.pressed, "OnPress", true);
		return touch.pressed;
	}

	/// <summary>The held touch (the one meant for or pressing go, else the one nearest worldPoint) moves to worldPoint.</summary>
	public static void Drag(GameObject go, Vector3 worldPoint)
	{
		Touch touch = FindTouch(go, worldPoint);
		if (touch == null) return;
		DragTouch(touch, worldPoint);
	}

	/// <summary>
	/// The held touch (the one meant for or pressing go, else the one nearest worldPoint) lifts at worldPoint:
	/// a drag first if the point moved, then OnPress(false) and maybe OnClick to the pressed object.
	/// </summary>
	public static void Release(GameObject go, Vector3 worldPoint)
	{
		Touch touch = FindTouch(go, worldPoint);
		if (touch == null) return;
		if (Vector3.Distance(worldPoint, touch.lastPoint) > 0f) DragTouch(touch, worldPoint);
		touches.Remove(touch);
		GameObject under = SetHit(worldPoint, touch);
		Notify(touch.pressed, "OnPress", false);
		if (under == touch.pressed && !touch.movedFar)
			Notify(touch.pressed, "OnClick", null);
	}

	/// <summary>A tap at go's position: Press then Release; returns the object the tap landed on.</summary>
	public static GameObject Click(GameObject go)
	{
		return Click(go, go.transform.position);
	}

	/// <summary>A tap at worldPoint: Press then Release; returns the object the tap landed on.</summary>
	public static GameObject Click(GameObject go, Vector3 worldPoint)
	{
		GameObject pressed = Press(go, worldPoint);
		Release(go, worldPoint);
		return pressed;
	}

	/// <summary>The touch meant for or pressing go; else the held touch whose last point is nearest worldPoint.</summary>
	static Touch FindTouch(GameObject go, Vector3 worldPoint)
	{
		Touch best = null;
		float min = float.MaxValue;
		foreach (Touch t in touches)
		{
			if (go && (t.named == go || t.pressed == go)) return t;
			float d = Vector3.Distance(t.lastPoint, worldPoint);
			if (d < min) { min = d; best = t; }
		}
		return best;
	}

	static void DragTouch(Touch touch, Vector3 worldPoint)
	{
		Vector3 delta = worldPoint - touch.lastPoint;
		touch.lastPoint = worldPoint;
		if (Vector3.Distance(worldPoint, touch.pressPoint) > clickThreshold) touch.movedFar = true;
		SetHit(worldPoint, touch);
		Notify(touch.pressed, "OnDrag", new Vector2(delta.x, delta.y));
	}

	// The ray of the orthographic camera through the point, from its near plane 20 units behind it (NGUI keeps it behind the
	// camera): lastHit becomes the nearest collider it meets on the event layers; returns its object.
	static GameObject SetHit(Vector3 worldPoint, Touch touch)
	{
		int mask = current ? (int)current.eventReceiverMask : -1;
		float z = current ? current.transform.position.z : worldPoint.z;
		RaycastHit hit;
		if (!Physics.Raycast(new Vector3(worldPoint.x, worldPoint.y, z - 20f), Vector3.forward, out hit, float.PositiveInfinity, mask))
			hit = new RaycastHit();
		lastHit = hit;
		currentTouchID = touch.id;
		return hit.collider ? hit.collider.gameObject : null;
	}

	static void Notify(GameObject go, string message, object arg)
	{
		if (!go || !go.activeInHierarchy) return;
		if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}
}
