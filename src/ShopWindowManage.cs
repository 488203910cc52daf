/*
 * Each click flips WindowObject between active and inactive, judged by whether it is active in the
 * hierarchy.
 */
using UnityEngine;

public class ShopWindowManage : MonoBehaviour
{
		
		public GameObject WindowObject;
	
		void OnClick ()
		{
				if (WindowObject) {
						WindowObject.SetActive (!WindowObject.activeInHierarchy);
				}
		}
} 
