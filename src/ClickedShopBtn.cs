/*
 * Pauses the game on click and, while the tutorial flag is set, calls FinishTutorial with 4.
 */
using UnityEngine;

public class ClickedShopBtn : MonoBehaviour {
	public TutorialManager tutorialManager;

	void OnClick(){
        Time.timeScale = 0;
        if (TutorialManager.TutorialFlag)
        {
            tutorialManager.FinishTutorial(4);
        }
    }
}
