/*
 * Loading screen that loads the scene chosen in the static SceneToLoad in the background and shows
 * the progress on a slider.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public UISlider slider;
	public static Scene sceneToLoad=Scene.menu;
	public static Scene SceneToLoad{
		get{
			return sceneToLoad;	
		}
		set{
			sceneToLoad=value;
		}
		
	}
	
	public AsyncOperation async;
	
	IEnumerator LoadSceneAsync(){
		// Any value other than Scene.menu loads FightScene.
		string levelToLoad=sceneToLoad==Scene.menu?"Menu":"FightScene";
		async=Application.LoadLevelAsync(levelToLoad);
		yield return async;
	}
	void Start () {
		StartCoroutine(LoadSceneAsync());
	}
	void Update(){
		slider.sliderValue=async.progress;
	}
}
