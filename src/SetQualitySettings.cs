/*
 * Switches to the quality level at the given index; the true flag also applies expensive changes
 * such as anti-aliasing.
 */
using UnityEngine;

public class SetQualitySettings : MonoBehaviour {
	public static void changeQualitySettings(int level){
		QualitySettings.SetQualityLevel(level,true);
	}
}
