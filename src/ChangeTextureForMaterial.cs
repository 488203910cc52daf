/*
 * Sets the main texture of this object's mesh or skinned mesh material to one entry of textures.
 * Start must run first to fetch the material.
 */
using UnityEngine;

public class ChangeTextureForMaterial : MonoBehaviour {
	public Texture2D[] textures;
	Material material;
	public bool forMeshRenderer = true;

	void Start () {
		if(forMeshRenderer){
			material = this.GetComponent<MeshRenderer>().material;
		}else{
			material = this.GetComponent<SkinnedMeshRenderer>().material;
		}
	}
	
	public void ChangeTexture(int index){
		material.mainTexture = textures[index];
	}
}
