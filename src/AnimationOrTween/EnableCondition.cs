namespace AnimationOrTween
{
	/// <summary>
	/// Determines what should be done when first enabling the animation after it already finished playing.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
}
