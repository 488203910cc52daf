/*
 * Rescales this object at start according to how the current screen size compares with a reference
 * resolution, 800 by 480 by default. XYSameScale multiplies the existing scale by each axis ratio
 * separately, which can stretch the object. XYMinScale replaces the scale with a uniform factor.
 */
using UnityEngine;

public class LayoutFit : MonoBehaviour {

	public LayoutStyle layoutStyle;
	private float currentXResolution;
	private float currentYResolution;
	public float xResolution=800f;
    public float yResolution=480f;
    public enum LayoutStyle {XYSameScale,XYMinScale}
	
	// Use this for initialization
	void Start () {

		currentXResolution=Screen.width;
		currentYResolution=Screen.height;

		switch(layoutStyle){
		case LayoutStyle.XYSameScale:
			this.transform.localScale=new Vector3(this.transform.localScale.x*(currentXResolution/xResolution),this.transform.localScale.y*(currentYResolution/yResolution),1);
			break;
		case LayoutStyle.XYMinScale:
			// Uses the smaller ratio on both axes so the object fits. For example, at 1280 by 720
			// the ratios are 1.6 and 1.5, so the scale becomes 1.5 on both axes.
			if(currentXResolution/xResolution<currentYResolution/yResolution){
				this.transform.localScale=new Vector3(currentXResolution/xResolution,currentXResolution/xResolution,1);
			}else if(currentXResolution/xResolution>currentYResolution/yResolution){
				this.transform.localScale=new Vector3(currentYResolution/yResolution,currentYResolution/yResolution,1);
			}else{
				this.transform.localScale=new Vector3(currentXResolution/xResolution,currentYResolution/yResolution,1);
			}
			break;
		}
		

	}

	// Update is called once per frame
	void Update () {
	
	}

}
