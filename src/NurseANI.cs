/*
 * Idle character that picks one of two skill animations every checkActiveSkillTime seconds,
 * starting after 1 s, then crossfades back to idle when the clip ends.
 */
using UnityEngine;

public class NurseANI : MonoBehaviour {

	public AnimationClip idleAni,skill1Ani,skill2Ani;
	public float skill1AniLength,skill2AniLength;

	public ParticleSystem heartPar;

	public GUIManager gm;

	public float checkActiveSkillTime=25f;
	// Use this for initialization
	void Start () {
		skill1AniLength=skill1Ani.length;
		skill2AniLength=skill2Ani.length;
		InvokeRepeating("CheckActiveSkill",1,checkActiveSkillTime);
	}
	
	void CheckActiveSkill(){
		// Range(0,5) yields 0 to 4, so skill 1 has 2-in-5 odds and skill 2 has 3-in-5.
		int i=Random.Range(0,5);
		if(i<=1){
			DoSkill1();
		}else{
			DoSkill2();
		}
	}
	void DoSkill1(){
		animation.CrossFade(skill1Ani.name);
		Invoke("ResetToIdle",skill1AniLength);
	}
	void DoSkill2(){
		animation.CrossFade(skill2Ani.name);
		// Sound and hearts play only while the main menu panel is shown.
		if(gm.CanPlayKissSound()){
			audio.Play();
			heartPar.Play();
		}
		Invoke("ResetToIdle",skill2AniLength);
	}
	void ResetToIdle(){
		animation.CrossFade(idleAni.name);
	}
}
