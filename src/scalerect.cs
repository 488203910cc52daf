using UnityEngine;

public class scalerect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if(Screen.width>800){

		}



	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
