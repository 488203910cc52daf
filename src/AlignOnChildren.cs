/*
 * Moves this object left of its starting position by half the span of its active children. It uses
 * the grid cell width read once in Start.
 */
using UnityEngine;

public class AlignOnChildren : MonoBehaviour {

	public UIGrid grid;
	public int childrenCount;
	Vector3 orgPos;
	float cellWidth;

	void Start () {
		grid = GetComponent<UIGrid>();
		orgPos = transform.position;
		cellWidth = grid.cellWidth;
	}
	
	public void RepositionPos(){
		int activeCount = 0;
		foreach(Transform item in transform){
			if(item.gameObject.activeInHierarchy){
				activeCount ++;
			}
		}
		childrenCount = activeCount;
		if(childrenCount >=1){
			childrenCount--;
		}
		// Example: 4 active children and cellWidth 100 give 3 gaps, so x becomes orgX - 150.
		float targetPosX = orgPos.x - cellWidth*childrenCount/2;
		transform.position = new Vector3(targetPosX,orgPos.y,orgPos.z);
	}
}
