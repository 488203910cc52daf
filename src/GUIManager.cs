/*
 * Drives the main menu. The main panel slides by TweenPosition to show the achievements or a side
 * menu, and the illustration, help and about-us panels are placed off-screen at start.
 * currentActiveMenu records at most one open side menu: opening needs it to be null, and closing
 * slides the main panel back and clears it once the tween duration has passed. BackToMain closes
 * whatever is open, and from the main panel it quits. inMainPanel also decides whether NurseANI
 * plays its kiss sound.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

	public GameObject startGame;
	public GameObject mode;
	public GameObject illustration;
	public GameObject helpObj,aboutUsObj;

	public Vector3 orgVec=Vector3.zero;
	public GameObject mainPanel;
	public Vector3 achieveMentVec;
	public Vector3 illustrationVec;
	public Vector3 modeChoiceVec;

	private float tweenDuration=0.5f;

	private bool inMainPanel;
	private bool inAchievementPanel;
	
	//menu
	public GameObject currentActiveMenu;

	void Start () {
		InitTweenVectors();
		inMainPanel=true;
	}

	/// <summary>
	/// Offsets come from Screen.width to match the current resolution; for example, a width of 1024
	/// puts the panels at x 1024 and the main panel's slide target at x -1024.
	/// </summary>
	public void InitTweenVectors(){
		achieveMentVec=new Vector3(0,577,0);
		modeChoiceVec=new Vector3(-Screen.width,0,0);
		illustrationVec=new Vector3(-Screen.width,0,0);

		mode.transform.localPosition=new Vector3(Screen.width,0,0);
		illustration.transform.localPosition=new Vector3(Screen.width,0,0);
		helpObj.transform.localPosition=new Vector3(Screen.width,0,0);
		aboutUsObj.transform.localPosition=new Vector3(Screen.width,0,0);
		currentActiveMenu=null;
	}
	public void StartGame(bool show){
		ShowMode();
	}
	public void ShowIllustration(bool show){
		inMainPanel=false;

		// If another menu is already open, a show request falls through to the closing branch.
		if(show&&currentActiveMenu==null){
			illustration.SetActive(show);
			ShowIlu();
			currentActiveMenu=illustration;
		}
		else{
			ShowMain();
			// Deactivation waits for the slide back, so the panel stays visible during the tween.
			Invoke("ResetCurrentMenu",tweenDuration);
		}
	}
	public void ShowHelpObj(bool show){
		inMainPanel=false;
		
		if(show&&currentActiveMenu==null){
			helpObj.SetActive(show);
			ShowIlu();
			currentActiveMenu=helpObj;
		}
		else{
			ShowMain();
			Invoke("ResetCurrentMenu",tweenDuration);
		}
	}
	public void ShowAboutUs(bool show){
		inMainPanel=false;
		
		if(show&&currentActiveMenu==null){
			aboutUsObj.SetActive(show);
			ShowIlu();
			currentActiveMenu=aboutUsObj;
		}
		else{
			ShowMain();
			Invoke("ResetCurrentMenu",tweenDuration);
		}
	}

	public void ShowMain(){
		TweenPosition.Begin(mainPanel,tweenDuration,orgVec);

		inAchievementPanel=false;
		inMainPanel=true;
	}
	public void ResetCurrentMenu(){
		if(currentActiveMenu){
			currentActiveMenu.SetActive(false);
			currentActiveMenu=null;
		}
		
	}
	public void ShowAchievement(){
		inMainPanel=false;
		inAchievementPanel=true;

		TweenPosition.Begin(mainPanel,tweenDuration, achieveMentVec);
	}


	public void ShowMode(){
		CrossScene.Mode=1;

		Loading.SceneToLoad=Scene.fight;
		Application.LoadLevel("loading");
	}
	public void ShowIlu(){
		inMainPanel=false;
		TweenPosition.Begin(mainPanel,tweenDuration,modeChoiceVec);

	}
	public void ShowAbout(){

	}
	public void MoreGames(){
		Application.OpenURL("http://moregames.example");
	}
	
	/// <summary>
	/// From the main panel this quits; otherwise it closes the recorded menu and also leaves the
	/// achievement view.
	/// </summary>
	public void BackToMain(){
		if(inMainPanel){
			QuiteGame();
		}
		else{
			if(currentActiveMenu!=null){
				if(currentActiveMenu==illustration){
					ShowIllustration(false);
				}
				else if(currentActiveMenu==helpObj){
					ShowHelpObj(false);
				}
				else if(currentActiveMenu==aboutUsObj){
					ShowAboutUs(false);
				}
			}
			if(inAchievementPanel){
				ShowMain();
			}
		}

	}
	public void QuiteGame(){
		Application.Quit();
	}
	public bool CanPlayKissSound(){
		return inMainPanel;
	}
}
