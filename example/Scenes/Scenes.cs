// The host's part of scene loading: each scene's objects as the scene file would hold them.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Menu", MenuScene.Build);
		Engine.RegisterScene("loading", LoadingScene.Build);
		Engine.RegisterScene("FightScene", FightScene.Build);
	}
}
