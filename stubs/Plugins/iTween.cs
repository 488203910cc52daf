// Replacement of the iTween tween library (iTween, iTweenPath), written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tween is an iTween component added to the moving object; its Update advances it on scaled
/// time (Time.deltaTime) and it removes itself at the end, then sends `oncomplete` to
/// `oncompletetarget`, or to the moving object.
/// Keys read: position, path (Vector3[]), amount, speed (units per second; without it 1 s),
/// easetype (default easeOutExpo), oncomplete, oncompletetarget. Easing: linear and easeOutExpo
/// are computed, every other ease type runs linear. A path is followed as straight segments at even speed.
/// A new tween of the same kind (move to / move by / scale by / punch) on an object replaces the
/// one running there, unless its arguments are the same, as in iTween.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeOutExpo, linear, punch
	}

	enum Kind { MoveTo, MoveBy, ScaleBy, PunchPosition }

	Kind kind;
	Hashtable args;
	EaseType ease = EaseType.easeOutExpo;
	float duration = 1f;
	float elapsed;
	float lastFactor;
	bool paused;
	bool finished;

	Vector3[] path;          // MoveTo: the points, the first being where the object starts
	float[] segLength;
	float pathLength;
	Vector3 amount;          // MoveBy, PunchPosition
	Vector3 punchApplied;
	Vector3 scaleFrom, scaleTo;

	/// <summary>A Hashtable from key, value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.LogError("iTween: Hash needs an even number of arguments.");
			return null;
		}
		for (int i = 0; i < args.Length - 1; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves to `position`, or along `path`, in world space.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.MoveTo);
		if (tween == null) return;
		Transform t = target.transform;
		Vector3 start = t.position;
		List<Vector3> points = new List<Vector3>();
		points.Add(start);
		object p = tween.args["path"];
		if (p != null)
		{
			List<Vector3> nodes = new List<Vector3>((Vector3[])p);
			if (nodes.Count > 0 && Same(nodes[0], start)) nodes.RemoveAt(0);
			points.AddRange(nodes);
		}
		else
		{
			object pos = tween.args["position"];
			if (pos is Vector3) points.Add((Vector3)pos);
		}
		tween.SetPath(points.ToArray());
		tween.SetDuration(tween.pathLength);
	}

	/// <summary>Moves by `amount` in the object's own space.</summary>
	public static void MoveBy(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.MoveBy);
		if (tween == null) return;
		tween.amount = GetVector(tween.args, "amount");
		tween.SetDuration(tween.amount.magnitude);
	}

	/// <summary>Multiplies the local scale by `amount`, component by component.</summary>
	public static void ScaleBy(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.ScaleBy);
		if (tween == null) return;
		Vector3 a = GetVector(tween.args, "amount");
		Vector3 s = target.transform.localScale;
		tween.scaleFrom = s;
		tween.scaleTo = new Vector3(s.x * a.x, s.y * a.y, s.z * a.z);
		tween.SetDuration((tween.scaleTo - tween.scaleFrom).magnitude);
	}

	/// <summary>Shakes the object by `amount` (own space), dying away, for 1 s, and puts it back (iTween's punches ignore speed).</summary>
	public static void PunchPosition(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.PunchPosition);
		if (tween == null) return;
		tween.amount = GetVector(tween.args, "amount");
		tween.ease = EaseType.punch;
	}

	/// <summary>Stops and removes every tween on the object.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Dispose();
	}

	/// <summary>Pauses every tween on the object.</summary>
	public static void Pause(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.paused = true;
	}

	/// <summary>Resumes every paused tween on the object.</summary>
	public static void Resume(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.paused = false;
	}

	static iTween Launch(GameObject target, Hashtable raw, Kind kind)
	{
		Hashtable args = new Hashtable();
		if (raw != null)
			foreach (DictionaryEntry e in raw)
				args[e.Key is string ? ((string)e.Key).ToLowerInvariant() : e.Key] = e.Value;

		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.finished || running.kind != kind) continue;
			if (SameArgs(running.args, args)) return null;
			running.Dispose();
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (args["easetype"] is EaseType) tween.ease = (EaseType)args["easetype"];
		return tween;
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
		{
			if (!b.ContainsKey(e.Key)) return false;
			object other = b[e.Key];
			if (e.Value == null ? other != null : !e.Value.Equals(other)) return false;
		}
		return true;
	}

	void SetPath(Vector3[] points)
	{
		path = points;
		segLength = new float[Math.Max(points.Length - 1, 0)];
		pathLength = 0f;
		for (int i = 0; i < segLength.Length; i++)
		{
			segLength[i] = (points[i + 1] - points[i]).magnitude;
			pathLength += segLength[i];
		}
	}

	/// <summary>distance / `speed`, else 1 s.</summary>
	void SetDuration(float distance)
	{
		if (args.ContainsKey("speed")) duration = distance / GetFloat(args, "speed");
	}

	void Update()
	{
		if (finished || paused) return;
		elapsed += Time.deltaTime;
		float p = duration > 0f ? Math.Min(elapsed / duration, 1f) : 1f;
		if (float.IsNaN(p)) p = 1f;
		Apply(p);
		if (p >= 1f) Complete();
	}

	void Apply(float p)
	{
		Transform t = transform;
		float f = Ease(ease, p);
		switch (kind)
		{
			case Kind.MoveTo:
				t.position = PointAt(f);
				break;
			case Kind.MoveBy:
				t.Translate(amount * (f - lastFactor));
				lastFactor = f;
				break;
			case Kind.ScaleBy:
				t.localScale = scaleFrom + (scaleTo - scaleFrom) * f;
				break;
			case Kind.PunchPosition:
				Vector3 offset = new Vector3(Punch(amount.x, p), Punch(amount.y, p), Punch(amount.z, p));
				t.Translate(offset - punchApplied);
				punchApplied = offset;
				break;
		}
	}

	Vector3 PointAt(float f)
	{
		if (path.Length == 0) return transform.position;
		if (f >= 1f || pathLength <= 0f) return f >= 1f ? path[path.Length - 1] : path[0];
		float d = f * pathLength;
		for (int i = 0; i < segLength.Length; i++)
		{
			if (d <= segLength[i] && segLength[i] > 0f)
				return path[i] + (path[i + 1] - path[i]) * (d / segLength[i]);
			d -= segLength[i];
		}
		return path[path.Length - 1];
	}

	void Complete()
	{
		finished = true;
		Destroy(this);
		object callback = args["oncomplete"];
		if (!(callback is string)) return;
		GameObject target = args["oncompletetarget"] as GameObject;
		if (!target) target = gameObject;
		target.SendMessage((string)callback, SendMessageOptions.DontRequireReceiver);
	}

	void Dispose()
	{
		if (finished) return;
		finished = true;
		Destroy(this);
	}

	static float Ease(EaseType type, float p)
	{
		switch (type)
		{
			case EaseType.easeOutExpo:
				return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
			default:
				return p;
		}
	}

	static float Punch(float amplitude, float p)
	{
		if (p <= 0f || p >= 1f) return 0f;
		const float period = 0.3f;
		return amplitude * (float)(Math.Pow(2, -10 * p) * Math.Sin(p * (2 * Math.PI) / period));
	}

	static bool Same(Vector3 a, Vector3 b)
	{
		return (a - b).magnitude < 1e-5f;
	}

	static float GetFloat(Hashtable args, string key)
	{
		return Convert.ToSingle(args[key]);
	}

	static Vector3 GetVector(Hashtable args, string key)
	{
		object v = args[key];
		return v is Vector3 ? (Vector3)v : new Vector3(0f, 0f, 0f);
	}
}

/// <summary>
/// A named path of world points (nodes), registered by name (any case) while enabled; the game
/// reads it with GetPath and flattens it with its own SetZEqualToY.
/// </summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable()
	{
		paths[pathName.ToLowerInvariant()] = this;
	}

	void OnDisable()
	{
		iTweenPath known;
		string key = pathName.ToLowerInvariant();
		if (paths.TryGetValue(key, out known) && known == this) paths.Remove(key);
	}

	static iTweenPath Find(string requestedName)
	{
		iTweenPath path;
		string key = requestedName.ToLowerInvariant();
		if (paths.TryGetValue(key, out path) && !path) { paths.Remove(key); path = null; }
		if (path == null) Debug.Log("iTweenPath: no path named " + requestedName);
		return path;
	}

	/// <summary>A copy of the named path's nodes, or null when there is none.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path = Find(requestedName);
		return path == null ? null : path.nodes.ToArray();
	}

	/// <summary>The game's own addition: sets each node's z to its y.</summary>
	public static void SetZEqualToY(string requestedName)
	{
		iTweenPath path = Find(requestedName);
		if (path == null) return;
		for (int i = 0; i < path.nodes.Count; i++)
		{
			Vector3 n = path.nodes[i];
			path.nodes[i] = new Vector3(n.x, n.y, n.y);
		}
	}
}
