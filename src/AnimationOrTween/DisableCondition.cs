namespace AnimationOrTween
{
	/// <summary>
	/// Determines what to do with the game object once the animation has finished.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The values mirror Direction: -1 pairs with Reverse and 1 with Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
