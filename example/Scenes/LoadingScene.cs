// The "loading" scene as the scene file would hold it: a background, Loading (which loads the scene
// named by Loading.SceneToLoad asynchronously) and its progress slider "LoadingSlider".
using UnityEngine;

public static class LoadingScene
{
	public static void Build()
	{
		GameObject root = new GameObject("UI Root");
		root.layer = 8;
		root.AddComponent<UISlicedSprite>().spriteName = "loading_bg";

		GameObject sliderObj = new GameObject("LoadingSlider");
		sliderObj.layer = 8;
		sliderObj.transform.parent = root.transform;
		sliderObj.transform.localPosition = new Vector3(0, -180, 0);
		UISlider slider = sliderObj.AddComponent<UISlider>();
		slider.sliderValue = 0f;

		GameObject loadingObj = new GameObject("Loading");
		loadingObj.layer = 8;
		loadingObj.transform.parent = root.transform;
		loadingObj.AddComponent<Loading>().slider = slider;
	}
}
