/*
 * On start, runs iTweenPath.SetZEqualToY on rightPath1 and leftPath1, the two paths TaxDriverWalk
 * moves along.
 */
using UnityEngine;

public class InitPaths : MonoBehaviour {

	void Start () {
		InitAllItweenPathsWithYZ();
	}

	public void InitAllItweenPathsWithYZ(){
		iTweenPath.SetZEqualToY("rightPath1");
		iTweenPath.SetZEqualToY("leftPath1");
	}
}
