/*
 * Base projectile on IgnoreTimeScale, with an empty virtual BounceOff for subclasses to override.
 */
using UnityEngine;

public class Bullet : IgnoreTimeScale {

	public virtual void BounceOff()
	{
	}
}
