// Replacement of NGUI's layout and scrolling parts (UIGrid, UITable, UIDraggablePanel, UIDragPanelContents, UICenterOnChild), written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

static class NGUILayout
{
	/// <summary>The children of t to lay out: the active ones when hideInactive, sorted by name when sorted.</summary>
	public static List<Transform> Children(Transform t, bool sorted, bool hideInactive)
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform child in t)
		{
			if (hideInactive && !child.gameObject.activeSelf) continue;
			list.Add(child);
		}
		if (sorted)
		{
			// List.Sort is not stable; keep child order for equal names.
			List<Transform> order = new List<Transform>(list);
			list.Sort((a, b) =>
			{
				int c = string.CompareOrdinal(a.name, b.name);
				return c != 0 ? c : order.IndexOf(a).CompareTo(order.IndexOf(b));
			});
		}
		return list;
	}
}

/// <summary>
/// Lays the active children out in cells of cellWidth x cellHeight (local units), sorted by name,
/// maxPerLine per line (0 = one line). Runs at Start, on Reposition(), and at the next Update
/// after repositionNow is set.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = true;
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		int x = 0, y = 0;
		foreach (Transform t in NGUILayout.Children(transform, sorted, hideInactive))
		{
			float depth = t.localPosition.z;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

/// <summary>
/// NGUI's table sizes its cells from the widgets' bounds; here it is laid out as a grid of fixed cells,
/// `maxPerLine` standing for its columns.
/// </summary>
public class UITable : UIGrid
{
}

/// <summary>
/// A scroll view: a drag moves it (world units, masked by `scale`, horizontal by default);
/// releasing calls onDragFinished. `center` is the world point that stays the view's centre
/// (where the panel was before it was dragged), which UICenterOnChild centres on.
/// </summary>
public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();

	public OnDragFinished onDragFinished;
	public Vector3 scale = new Vector3(1f, 0f, 0f);

	Vector3 mOffset = new Vector3(0f, 0f, 0f);

	public Vector3 center
	{
		get { return transform.position - mOffset; }
	}

	public void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (!pressed && onDragFinished != null) onDragFinished();
	}

	public void Drag(Vector2 delta)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		MoveBy(new Vector3(delta.x * scale.x, delta.y * scale.y, 0f));
	}

	/// <summary>Moves the contents by a world offset.</summary>
	public void MoveBy(Vector3 worldOffset)
	{
		transform.position = transform.position + worldOffset;
		mOffset = mOffset + worldOffset;
	}
}

/// <summary>Forwards presses and drags on a scroll view's item to its UIDraggablePanel (found in the parents when not set).</summary>
public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	UIDraggablePanel Panel
	{
		get
		{
			if (!draggablePanel) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			return draggablePanel;
		}
	}

	void OnPress(bool pressed)
	{
		if (enabled && gameObject.activeInHierarchy && Panel) Panel.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled && gameObject.activeInHierarchy && Panel) Panel.Drag(delta);
	}
}

/// <summary>
/// Put on a grid inside a UIDraggablePanel: when enabled and whenever a drag of the panel ends, it
/// picks the active child nearest the panel's centre, moves the panel so that child sits at the
/// centre, and remembers it as centeredObject. Without a panel the centre is the parent's position.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
	UIDraggablePanel mDrag;
	GameObject mCenteredObject;

	public GameObject centeredObject
	{
		get { return mCenteredObject; }
	}

	void OnEnable()
	{
		// The grid enabled last receives the panel's drag ends (grids may share one panel).
		mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (mDrag) mDrag.onDragFinished = OnDragFinished;
		Recenter();
	}

	void OnDragFinished()
	{
		if (enabled && gameObject.activeInHierarchy) Recenter();
	}

	public void Recenter()
	{
		if (!mDrag)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (mDrag) mDrag.onDragFinished = OnDragFinished;
		}
		Vector3 centre = mDrag ? mDrag.center : (transform.parent ? transform.parent.position : transform.position);

		Transform closest = null;
		float min = float.MaxValue;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			Vector3 d = t.position - centre;
			float sqr = d.x * d.x + d.y * d.y + d.z * d.z;
			if (sqr < min)
			{
				min = sqr;
				closest = t;
			}
		}
		mCenteredObject = closest ? closest.gameObject : null;

		if (closest && mDrag)
		{
			Vector3 offset = centre - closest.position;
			mDrag.MoveBy(new Vector3(offset.x * mDrag.scale.x, offset.y * mDrag.scale.y, offset.z * mDrag.scale.z));
		}
	}
}
