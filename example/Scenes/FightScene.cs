// The "FightScene" scene: the battlefield part (FightField.cs) and the interface part (FightUI.cs).
public static class FightScene
{
	public static void Build()
	{
		FightField.Build();
		FightUI.Build();
		FightField.Wire();
		FightUI.Wire();
	}
}
