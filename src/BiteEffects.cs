/*
 * Once BeginFadeColor is called, every frame sets the skin material's _Emission between a dark and
 * a light grey, bouncing back and forth over 0.3 s.
 */
using UnityEngine;

public class BiteEffects : MonoBehaviour {
	public GameObject shape;
	public SkinnedMeshRenderer skin;
	public Material blinkMartial;
	public Color startColor;
	public Color endColor;
	float duration = 0.3f;

	bool shouldFadeColor = false;

	void Start () {
		blinkMartial = skin.material;
		startColor = new Color(0.11372549f,0.11372549f,0.11372549f,0.0f);
		endColor = new Color(0.6784314f,0.6784314f,0.6784314f,0.0f);
	}

	void Update(){
		if(shouldFadeColor){
			FadeColor();
		}
	}

	public void BeginFadeColor(){
		shouldFadeColor = true;
	}

	public void FadeColor(){
		// Example: Time.time 0.45 gives PingPong 0.15, so t is 0.5 and the colour is halfway.
		float t = Mathf.PingPong(Time.time,duration)/duration;
		blinkMartial.SetColor("_Emission",Color.Lerp(startColor,endColor,t));
	}
}
