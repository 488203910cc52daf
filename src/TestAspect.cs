using UnityEngine;

public class TestAspect : MonoBehaviour {

	public Camera nguiCamera;
	// Use this for initialization
	void Awake () {

		if(nguiCamera!=null){

			Debug.Log("dddffff  "+nguiCamera.aspect);

			// Fixes the camera aspect regardless of screen size. Running in Awake applies it
			// before any Start runs.
			nguiCamera.aspect=1.35f;

			Debug.Log("dddffff dddfffff "+nguiCamera.aspect+"   "+Screen.width+"   "+Screen.height);

		}



	}
	
	// Use this for initialization
	void Start () {
		
	
		
	}
	
	// Update is called once per frame
	void Update () {
	

	}
}
