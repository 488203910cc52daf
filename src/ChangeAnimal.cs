/*
 * Button handler: on click, tells the DataManage found in its parents to change animal.
 */
using UnityEngine;
 
public class ChangeAnimal : MonoBehaviour {
	
	private DataManage DataManageScript;
	
	void Start () {
		DataManageScript = NGUITools.FindInParents<DataManage>(gameObject);
	}
	
	void OnClick(){
		if (DataManageScript) {
			DataManageScript.ChangeAnimal ();
		}	
	}
}
