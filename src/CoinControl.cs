/*
 * A pooled coin that waits 2 s, then flies linearly to a goal with iTween. On arrival it credits
 * gold, plays the coin sound and despawns itself.
 */
using UnityEngine;

public class CoinControl : MonoBehaviour {

	SpawnPool pool;
	Vector3 goal;
	float speed = 100;
	bool hasInited;
	GameLogic gl;
	int coinValue;

	public void InitWithGoalPos(Vector3 pos,GameLogic gl,int coinValue,SpawnPool spawnPool)
	{
		// The first call scales speed from 100 to 2 and stores the pool and GameLogic. Later
		// reuses of a pooled coin keep those first values and ignore the arguments.
		if(!hasInited)
		{
			speed*=0.02f;
			pool = spawnPool;
			hasInited = true;
			this.gl = gl;
		}

		this.coinValue = coinValue;
		goal = pos;
		Invoke("FlyToGoal",2);
	}

	void FlyToGoal()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",goal,"speed",speed,"easetype",iTween.EaseType.linear,
		                                     "oncomplete","DestroyItself","oncompletetarget",gameObject));
	}

	void DestroyItself()
	{
		iTween.Stop(gameObject);
		// The gold is credited using the goal's y coordinate together with the coin's value.
		gl.AddGoldFormCoinPos(goal.y,coinValue);
		gl.soundManager.EffectSound(EffectSoundType.Coin);
		pool.Despawn(transform);
	}

	void ShowCoinInfo()
	{
		Vector3 pos = transform.position;
		pos.z-=0.5f;
		Transform coinInfo = pool.Spawn(pool.prefabs["CoinNum"],pos,Quaternion.Euler(0,180,0));
		CoinJump cj = coinInfo.GetComponent<CoinJump>();
		cj.Init(coinValue,pool);
	}

}
