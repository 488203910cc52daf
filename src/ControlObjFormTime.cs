/*
 * Shows child objects on a timed schedule. At Start every target is deactivated, and a coroutine
 * activates each one after its delay and, if a duration is set, deactivates it again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SubObjects
{
	public GameObject target;
	public float delay;
	public float duration = -1;//>0: deactivate after duration; else stays active
}
public class ControlObjFormTime : MonoBehaviour {

	//Notice: Delay>= 0 target must start from inactive status.
	[SerializeField]
	public SubObjects[] subObjs;

	void Start ()
	{
		foreach(SubObjects subs in subObjs)
		{
			subs.target.SetActive(false);
			StartCoroutine(ActiveThis(subs.target,subs.delay,subs.duration));
		}
	}

	IEnumerator ActiveThis(GameObject go,float delay,float duration)
	{
		// A negative delay leaves the target inactive for good, since Start has already hidden it.
		// With delay 1 and duration 2, the target is on from 1 s to 3 s.
		if(delay>=0)
		{
			yield return new WaitForSeconds(delay);
			go.SetActive(true);

			if(duration>0)
			{
				yield return new WaitForSeconds(duration);
				go.SetActive(false);
			}
		}
	}

}
