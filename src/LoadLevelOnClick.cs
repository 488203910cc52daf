using UnityEngine;

/// <summary>
/// Attaching this script to a button will load the specified level when the OnClick event is triggered.
/// </summary>

[AddComponentMenu("NGUI/Examples/Load Level On Click")]
public class LoadLevelOnClick : MonoBehaviour
{
	public enum Buttontype{NeedSave, other}
	public GameLogic gameLogic;

	public string levelName;
	public Buttontype buttonType = Buttontype.other;

	void OnClick ()
	{
		// timeScale persists across scene loads, so any pause is cleared before leaving.
		if(Time.timeScale == 0){
			Time.timeScale = 1;
		}
		// An empty level name only unpauses.
		if (!string.IsNullOrEmpty(levelName))
		{
            Loading.SceneToLoad = Scene.menu;
			Application.LoadLevel(levelName);
		}
	}
}
