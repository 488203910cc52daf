/*
 * Switches the shop between three windows as tabs: animal, card and gold. Each Click method hides
 * all three and resets all three button colors to white, then shows one window and tints its
 * button yellow. ClickButton opens the animal tab as the default.
 */
using UnityEngine;

public class WindowManage : MonoBehaviour
{

		public GameObject animalWindow;
		public GameObject cardWindow;
		public GameObject goldlWindow;
		//change the backgoud color
		public UISlicedSprite animalButton;
		public UISlicedSprite cardButton;
		public UISlicedSprite goldlButton;

		public void ClickButton()
		{
				ClickAnimalButton ();
		}

		/// <summary>
		/// Hiding everything first leaves exactly one window shown after any Click method.
		/// </summary>
		void DisactiveAllWindow() {
				animalWindow.SetActive(false);
		
				cardWindow.SetActive(false);
		
				goldlWindow.SetActive(false);
		}

		void RecoveyAllButton(){
				animalButton.color = new Color(1,1,1);
			
				cardButton.color = new Color(1,1,1);
			
				goldlButton.color = new Color(1,1,1);
		}


		public void ClickAnimalButton ()
		{
				DisactiveAllWindow ();
				RecoveyAllButton ();
				animalWindow.SetActive (true);

				// Yellow (1, 1, 0.1) marks the selected tab, and RecoveyAllButton has already
				// returned the other buttons to white.
				animalButton.color = new Color(1f, 1f, 0.1f);

				
		}
		
		public void ClickCardButton ()
		{
				DisactiveAllWindow ();
				RecoveyAllButton ();
				cardWindow.SetActive (true);

				cardButton.color = new Color(1f, 1f, 0.1f);
		}
		
		public void ClickGoldlButton ()
		{
				DisactiveAllWindow ();
				RecoveyAllButton ();
				goldlWindow.SetActive (true);

				goldlButton.color = new Color(1f, 1f, 0.1f);
		}
}
