/*
 * When the sphere collides, it spawns a bomb 0.5 units above the first contact point and destroys
 * itself 0.2 s later.
 */
using UnityEngine;

public class ForSphere : MonoBehaviour {

	public GameObject bombPrefab;

	void OnCollisionEnter(Collision collision )
	{
		Instantiate(bombPrefab,collision.contacts[0].point+Vector3.up*0.5f,Quaternion.identity);
		Destroy(gameObject,0.2f);
	}

}
