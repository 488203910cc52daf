/// <summary>
/// Tutorial step numbers passed to TutorialManager.FinishTutorial. Steps 2, 3 and 4 (using a card,
/// the rescue card, opening the shop) are passed as plain numbers by their callers.
/// </summary>
public class TutorialCard{

	public const int Animalpool = 0;
	public const int BulletSize = 1;
}
