using UnityEngine;

/// <summary>
/// Marked Serializable so each element of testAry shows its fields in the inspector.
/// </summary>
[System.Serializable]
public class Test{

	public int test;
	public GameObject go;
	public int test2;

}


public class serTest : MonoBehaviour {

	public Test[] testAry;

	// Use this for initialization
	void Start () {
	
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
