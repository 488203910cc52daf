using UnityEngine;

public class showpanel : MonoBehaviour {

	public UISlicedSprite ss;
	// Use this for initialization
	void Start () {
		// `ss` must be assigned in the inspector, and the name must exist in its atlas.
		ss.spriteName="01_背景";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
