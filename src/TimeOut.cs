/*
 * Toggles pause on click: a time scale of 1 becomes 0, and any other value becomes 1.
 */
using UnityEngine;

public class TimeOut : MonoBehaviour {
	public enum ButtonType
    {
		timeOut,//暂停按钮
		continues //恢复按钮
	}
	
	public ButtonType buttonType;
	
	void OnClick () {
		Time.timeScale = Time.timeScale == 1 ? 0:1;	
	}
}
