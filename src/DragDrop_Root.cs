/*
 * Holds its own transform as the parent that cards use while being dragged.
 */
using UnityEngine;

public class DragDrop_Root : MonoBehaviour {
	
	public Transform root;
	
	void Awake(){
		root = transform;
	}

}
