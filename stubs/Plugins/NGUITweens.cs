// Replacement of NGUI's IgnoreTimeScale and tweens (UITweener, TweenPosition, TweenScale), written from the game's calls.
using System;
using UnityEngine;

/// <summary>A MonoBehaviour that measures real (unscaled) time between its updates, so it runs while the game is paused.</summary>
public class IgnoreTimeScale : MonoBehaviour
{
	float mTimeStart;
	float mTimeDelta;
	bool mTimeStarted;

	protected virtual void OnEnable()
	{
		mTimeStarted = true;
		mTimeDelta = 0f;
		mTimeStart = Time.realtimeSinceStartup;
	}

	/// <summary>Real seconds since the last call (at most 1 s); 0 on the first call.</summary>
	protected float UpdateRealTimeDelta()
	{
		float now = Time.realtimeSinceStartup;
		if (mTimeStarted)
		{
			float delta = now - mTimeStart;
			mTimeDelta = delta < 0f ? 0f : (delta > 1f ? 1f : delta);
		}
		else
		{
			mTimeStarted = true;
			mTimeDelta = 0f;
		}
		mTimeStart = now;
		return mTimeDelta;
	}
}

/// <summary>
/// A tween from `from` to `to` over `duration` real seconds (linear), played forward or back by
/// Play; it disables itself at the end.
/// </summary>
public abstract class UITweener : IgnoreTimeScale
{
	public float duration = 1f;

	float mFactor = 0f;
	float mDirection = 1f;

	void Update()
	{
		float delta = UpdateRealTimeDelta();
		mFactor += (duration > 0f ? delta / duration : 1000f) * mDirection;
		if (mFactor > 1f || mFactor < 0f)
		{
			mFactor = mFactor > 1f ? 1f : 0f;
			Sample(mFactor);
			enabled = false;
		}
		else
		{
			Sample(mFactor);
		}
	}

	/// <summary>Plays toward `to` (forward) or back toward `from`, from where the tween is now.</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Applies the value at factor t (0..1).</summary>
	public void Sample(float t)
	{
		OnUpdate(t);
	}

	protected abstract void OnUpdate(float factor);

	/// <summary>Gets or adds T on go and starts it from the beginning, forward, over duration.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (!(Component)comp) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.enabled = true;
		return comp;
	}

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}
}

/// <summary>Tweens the local position.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Lerp(from, to, factor);
	}

	/// <summary>Moves go's local position from where it is to pos over duration real seconds.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		if (duration <= 0f)
		{
			comp.Sample(1f);
			comp.enabled = false;
		}
		return comp;
	}
}

/// <summary>Tweens the local scale.</summary>
public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Lerp(from, to, factor);
	}
}
