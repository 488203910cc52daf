using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Determines in which direction should the animation go.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Explicit signed values: negative means Reverse, positive means Forward, and zero means
		/// Toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
