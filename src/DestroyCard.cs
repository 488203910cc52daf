/*
 * After six seconds, fades the card out every 0.1 s and then destroys it.
 */
using UnityEngine;

public class DestroyCard : MonoBehaviour {

	public UISlicedSprite Card;
	public float a;
	
	void Start () {
		InvokeRepeating("destroyCard",6f,0.1f);
	}
	void destroyCard(){
		// Starting from a = 1, about twenty ticks, roughly 2 s, bring the alpha to zero.
		a -= 0.05f;//淡出速度
		Card.alpha = a;
		if(a <= 0){
			Destroy(gameObject);
		}
	}
	void Update () {
	
	}
}
