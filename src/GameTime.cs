using UnityEngine;

public class GameTime : MonoBehaviour {
	public GoldManage goldManger;
	public int giveGold1;
	public int giveGold2;
	public int giveGold3;
	public int giveGold4;
	public int giveGold5;
	public int giveGold6;
	public static float gameTime = 0;
	// Use this for initialization
	void Start () {
		gameTime = Time.time;
		// Time.time counts from game start, so each threshold is total run time, the last being
		// 20000 s. A window runs 1 s from its threshold, as long as the gap between checks, so a
		// reward lands on one check.
		InvokeRepeating("checkTime", 2, 1.0f);
	}
	
	void checkTime() {
		gameTime = Time.time;
		
		if (gameTime >= 5 * 60 && gameTime < 5 * 60 + 1) {
			goldManger.addGold(giveGold1, true);
		} else if (gameTime >= 10 * 60 && gameTime < 10 * 60 + 1) {
			
			goldManger.addGold(giveGold2, true);
		} else if (gameTime >= 30 * 60 && gameTime < 30 * 60 + 1) {
			
			goldManger.addGold(giveGold3, true);
		} else if (gameTime >= 60 * 60 && gameTime < 60 * 60 + 1) {
			
			goldManger.addGold(giveGold4, true);
		} else if (gameTime >= 2 * 60 * 60 && gameTime < 2 * 60 * 60 + 1) {
			
			goldManger.addGold(giveGold5, true);
		} else if (gameTime >= 20000 && gameTime < 20000 + 1) {
			
			goldManger.addGold(giveGold6, true);
		} 
	}
}
