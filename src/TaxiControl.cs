/*
 * Plays legacy Animation clips on a taxi's head, wheel, front and body parts, and lets the first
 * three detach from the taxi and later be put back. Init records each detachable part's local
 * position. Disactive stops every clip, reparents the parts under bodyRoot, and restores those
 * positions with identity rotation. Restart then plays the moving clips again. Init has to run
 * while the parts are still attached, or the recorded positions come from a displaced part.
 */
using UnityEngine;

public class TaxiControl : MonoBehaviour {
	
	public GameObject head;
	public GameObject wheel;
	public GameObject forward;
	public GameObject body;
	
	public Vector3 headOrgPos;
	public Vector3 wheelOrgPos;
	public Vector3 forwardPos;
	
	public Transform bodyRoot;
	
	bool hasInited;
	
	public void Init(){
		if(!hasInited){
			headOrgPos = head.transform.localPosition;
			wheelOrgPos = wheel.transform.localPosition;
			forwardPos = forward.transform.localPosition;
		}
	}
	
	public void HeadOff(){
		head.animation.CrossFade("headOff");
		// Unparenting leaves the head where it is in the world, so it stops following the taxi
		// until Disactive reattaches it.
		head.transform.parent = null;
	}
	
	public void HeadNormal(){
		head.animation.CrossFade("normal");
	}
	
	public void ForwardOff(){
		forward.animation.CrossFade("fall");
		forward.transform.parent = null;
	}
	public void ForwardNormal(){
		forward.animation.CrossFade("normal");
	}
	
	public void WheelOff(){
		
		wheel.animation.CrossFade("fall");
		// Dropping the wheel also switches the taxi's own Animation to its end clip.
		animation.CrossFade("end");
		wheel.transform.parent = null;
	}
	
	public void WheelNormal(){
		wheel.animation.CrossFade("normal");
	}
	
	public void BodyNormal(){
		body.animation.CrossFade("move");
	}
	
	public void BodyOff(){
		body.animation.CrossFade("end");
	}
	
	public void Disactive(){
		head.animation.Stop();
		forward.animation.Stop();
		wheel.animation.Stop();
		body.animation.Stop();
		
		head.transform.parent = bodyRoot;
		head.transform.localPosition = headOrgPos;
		head.transform.localRotation = Quaternion.identity;
		
		forward.transform.parent = bodyRoot;
		forward.transform.localPosition = forwardPos;
		forward.transform.localRotation = Quaternion.identity;
		
		
		wheel.transform.parent = bodyRoot;
		wheel.transform.localPosition = wheelOrgPos;
		wheel.transform.localRotation = Quaternion.identity;
	}
	
	
	public void Restart(){
		animation.CrossFade("move");
		
		BodyNormal();
		WheelNormal();
		ForwardNormal();
		HeadNormal();
	}
}
