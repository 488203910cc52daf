/*
 * Keeps one illustration shown at a time. Setting CurrentIllustrate hides the previous object and
 * shows the new one; setting null only hides the previous one.
 */
using UnityEngine;

public class IlluStyleScrollItem : MonoBehaviour
{
	
		private GameObject currentIllustrate;
		private GameObject currentCenterObj;
		public UICenterOnChild centerScript;
    
		public GameObject CurrentIllustrate {
				get {
						return currentIllustrate;
				}
	
				set {
						// deactive current 
						if (currentIllustrate) {
								currentIllustrate.SetActive (false);
						}
            
						currentIllustrate = value;
            
						// active new illustration
						if (currentIllustrate) {
								currentIllustrate.SetActive (true);
						}
				}
		}

}
