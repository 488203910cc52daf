/*
 * Draws two debug buttons that play the ice particle system and the ice-breaking particle system.
 */
using UnityEngine;

public class ParTest : MonoBehaviour {

	public ParticleSystem icePar;
	public ParticleSystem iceBroken;

	 void OnGUI(){
		if(GUILayout.Button("ICE",new GUILayoutOption[0])){
			icePar.Play();
		}
		if(GUILayout.Button ("Broken",new GUILayoutOption[0])){
			iceBroken.Play();
		}

	}
	
}
