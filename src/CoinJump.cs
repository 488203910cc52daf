/*
 * A pooled floating number shown for a coin. Init loads the texture named after the value and
 * resets the colour. After 2 s the alpha drops in steps until the object returns itself to the
 * pool.
 */
using UnityEngine;

public class CoinJump : MonoBehaviour {
	
	Material mar;
	public SkinnedMeshRenderer sk;
	float fadeInterval = 0.04f;
	float fadeBeginTime = 2.0f;
	bool hasInited;
	
	Color orgColor;
	SpawnPool pool;
	
	public void Init(int coinValue, SpawnPool pool)
	{
		// Reading renderer.material gives this renderer its own material, so the fade does not
		// change other coins that share it.
		mar = sk.material;
		
		if(!hasInited)
		{
			this.pool = pool;
			hasInited = true;
			orgColor = mar.color;
		}
		
		if(!mar)
		{
			Debug.Log("no mar...");
		}
		string v = "num_"+coinValue;
		// The texture is loaded by value, for example 15 gives "CoinTextures/num_15".
		Texture2D texture = Resources.Load("CoinTextures/"+v) as Texture2D;
		mar.mainTexture = texture;
		
		mar.color = orgColor;
		BeginFadeColor();

	}
	
	int GetTextureIndex(int coinValue)
	{
		int index = 0;
		
		if(coinValue>=0)
		{
			if(coinValue>10)
			{
				switch(coinValue)
				{
				case 15:
					index = 6;
					break;
				case 30:
					index = 7;
					break;
				case 50:
					index = 8;
					break;
				case 100:
					index = 9;
					break;
				}
			}
			else
			{
				index = coinValue-5;
			}
			if(index>9)
			{
				index = 9;
			}
		}
		else
		{
			if(coinValue == -5)
			{
				index = 10;
			}
			else
			{
				index = 11;
			}
		}
		
		return index;
	}
	
	void BeginFadeColor()
	{
		InvokeRepeating("FadeColor",fadeBeginTime,fadeInterval);
	}
	
	/// <summary>
	/// Alpha falls by 0.02 every 0.04 s. From 1.0 it reaches about 0 after 50 ticks, or about 2 s,
	/// so the number lives about 4 s in total.
	/// </summary>
	void FadeColor()
	{
		Color temp = mar.color;
		temp.a-=0.02f;
		mar.color = temp;
		
		if(temp.a<=0.01F)
		{
			CancelInvoke("FadeColor");
			End();
		}
	}
	
	void End()
	{
		pool.Despawn(transform);
		
	}
}
