/*
 * On click, stores the chosen mode as a number in the static CrossScene.Mode and sets the fight
 * scene as Loading's target. It then loads the loading scene; the number outlives the scene change
 * and is read back through GetMode.
 */
using UnityEngine;



public class ModeChoise : MonoBehaviour {
	
	public enum ModeEnum{OnePlayer = 0, TwoPlayersCoop=1,TwoPlayers=2};
	public ModeEnum Mode;

	string SceneName = "loading";
	
	void OnClick ()
	{
		// Enum values and stored numbers differ: OnePlayer stores 1, TwoPlayersCoop 0 and
		// TwoPlayers 2.
		switch(Mode){
			// 单人
			case ModeEnum.OnePlayer:

				CrossScene.Mode = 1;
				break;
			// 2人合作
			case ModeEnum.TwoPlayersCoop:
				CrossScene.Mode = 0;
				break;
			// 2人PVP
			case ModeEnum.TwoPlayers:
				CrossScene.Mode = 2;
				break;
		}
		

		Loading.SceneToLoad = Scene.fight;
		Application.LoadLevel (SceneName);
	}
	
}


public class CrossScene
{
		/// <summary>
		/// The default 1 equals the OnePlayer choice when no mode button was clicked.
		/// </summary>
		public static int Mode = 1;
	
		public static int GetMode()
		{
				return Mode;
		}

}
