/*
 * Spawns a fireBall clone every 1.5 seconds from the start, scattered around and above this
 * object.
 */
using UnityEngine;

public class RandomSpawnFireBall : MonoBehaviour {
	
	public GameObject fireBall;
	// Use this for initialization
	void Start () {
		InvokeRepeating("SpawnFireBall",0,1.5f);
	}
	
	void SpawnFireBall() {
		int amount = 8;
		// Integer Random.Range excludes its max, so x and z offsets fall in -8..7 and the height
		// offset in 8..79.
		Instantiate(fireBall, transform.position + new Vector3(Random.Range(-amount,amount),Random.Range(amount,amount*10),Random.Range(-amount,amount)), Quaternion.identity);
	}
}
