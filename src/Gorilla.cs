/*
 * A pooled gorilla that flies in to carry a human away. The fly clip plays at 0.3 speed at the
 * human's position. Partway through, the human is parented to the gorilla's body. After the clip
 * ends, the human is processed and the gorilla despawns.
 */
using UnityEngine;

public class Gorilla : MonoBehaviour {

	public Transform humanTrans;
	public SpawnPool pool;
	public AnimationClip fly;
	public Transform gorillaBody;

	public void InitFromGoalPos(Transform human,SpawnPool sp)
	{
		float speed = 0.3f;

		animation[fly.name].speed = speed;

		Vector3 pos = human.position;
		humanTrans = human;

		transform.position = pos;
		pool = sp;
		animation.CrossFade(fly.name);
		float time = animation[fly.name].length;
		// At 0.3 speed the clip lasts length/0.3, so this parents the human about halfway through.
		// For a 3 s clip, playback takes 10 s, the rescue comes at about 5.13 s and End at 10.5 s.
		Invoke("RescueHuman",time/(1.95f*speed));
		Invoke("End",time/speed+0.5f);
	}

	void RescueHuman()
	{	
		// Parenting makes the human follow the animated body from here on.
		humanTrans.parent = gorillaBody;
	}

	void End()
	{
		Human humanControl = humanTrans.GetComponent<Human>();
		humanControl.CrossWinLine();
		humanControl.RescueByGorilla();
		humanControl.DestroyHuman();

		pool.Despawn(transform);
	}
}
