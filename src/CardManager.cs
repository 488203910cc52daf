/*
 * Tracks timed card effects separately for two players and lets other game code ask how each
 * active card changes a value. Activating a card sets that player's flag, stamps Time.time and
 * updates that player's showStatus icons. The query methods (doubleHit, bulletTime, vertigo and
 * the rest) return their input changed while the flag is set and unchanged otherwise. A
 * once-per-second poll started in Start clears each flag after its card's duration and resets the
 * icon, while freezing runs on its own Invoke timer. breakThrough clears camouflage, bullet time,
 * dazzle, vertigo and freeze for one player, and changeover moves those same effects onto the
 * other player.
 */
using UnityEngine;

public class CardManager : MonoBehaviour
{
	/// <summary>
	/// Receives the icon calls for player 1; every activation, expiry, freeze, break-through and
	/// changeover path for that player calls into it, so it must be assigned in the inspector.
	/// </summary>
	public showStatus showStatusPlayer1;
	public showStatus showStatusPlayer2;

	/// <summary>
	/// Each card follows this pattern of a per-player flag plus a Time.time stamp of its latest
	/// activation: the do methods set both, checkToRecover compares the stamp against the card's
	/// duration, and the query methods read only the flag.
	/// </summary>
	private bool isDoubleHitPlayer1;
	private bool isDoubleHitPlayer2;
	
	private float isDoubleHitTime1;
	private float isDoubleHitTime2;


	private bool isAtOneFlingPlayer1;
	private bool isAtOneFlingPlayer2;
	
	private float isAtOneFlingTime1;
	private float isAtOneFlingTime2;
	
	private bool isDoubleRewardPlayer1;//双倍奖赏
	private bool isDoubleRewardPlayer2;//双倍奖赏
	
	private float isDoubleRewardTime1;//双倍奖赏
	private float isDoubleRewardTime2;//双倍奖赏

	/// <summary>
	/// Prefab that roadblock clones; the prefab's own rotation is reused for every copy.
	/// </summary>
	public GameObject barrier;
	
	private bool isUnbearableWeightPlayer1;
	private bool isUnbearableWeightPlayer2;
	
	private float isUnbearableWeightTime1;
	private float isUnbearableWeightTime2;
	
	
	
	private bool isCamouflagePlayer1;
	private bool isCamouflagePlayer2;
	
	private float isCamouflageTime1;
	private float isCamouflageTime2;
	
	private bool isBulletTimePlayer1;
	private bool isBulletTimePlayer2;
	
	private float isBulletTimeTime1;
	private float isBulletTimeTime2;
	
	
	private bool isBeDazzledPlayer1;
	private bool isBeDazzledPlayer2;
	
	private float isBeDazzledTime1;
	private float isBeDazzledTime2;
	
	private bool isVertigoPlayer1;
	private bool isVertigoPlayer2;
	
	private float isVertigoTime1;
	private float isVertigoTime2;
	
	/// <summary>
	/// Unlike the other cards, freezing keeps no timestamp; the flag is cleared by a delayed Invoke
	/// of ResetFrozenForPlayer1 or ResetFrozenForPlayer2.
	/// </summary>
	public bool isFrozenPlayer1;
	public bool isFrozenPlayer2;
	/// <summary>
	/// Seconds handed to Invoke on each freeze call, so a changed value applies from the next
	/// freeze onward.
	/// </summary>
	public float frozenTime=5.0f;

	private bool isSetReduceHitRate1;
	private bool isSetReduceHitRate2;
	
	private float isSetReduceHitRateTime1;
	private float isSetReduceHitRateTime2;
	
	
	//创建双倍命中卡
	public void doDoubleHitPlayer1()
	{
		isDoubleHitPlayer1 = true;
		// Calling again while the card is active only moves the stamp forward, which restarts the
		// full duration rather than stacking the effect; the other do methods behave the same way.
		isDoubleHitTime1=Time.time;
		showStatusPlayer1.doubleHit();
		
	}
	//双倍击中卡创建

	//创建双倍命中卡
	public void doDoubleHitPlayer2()
	{
		isDoubleHitPlayer2 = true;
		isDoubleHitTime2=Time.time;
		showStatusPlayer2.doubleHit();
	}
	//双倍击中卡创建

	
	//一击致命卡
	public void doAtOneFlingPlayer1()
	{
		isAtOneFlingPlayer1=true;
		isAtOneFlingTime1=Time.time;
		showStatusPlayer1.atOneFling();
	}
	
	//一击致命卡
	public void doAtOneFlingPlayer2()
	{
		isAtOneFlingPlayer2=true;
		isAtOneFlingTime2=Time.time;
		showStatusPlayer2.atOneFling();
	}
	
	//双倍奖赏
	public void doDoubleRewardPlayer1()
	{
		isDoubleRewardPlayer1=true;
		isDoubleRewardTime1=Time.time;
		showStatusPlayer1.doubleReward();
	}
	
	//双倍奖赏
	public void doDoubleRewardPlayer2()
	{
		isDoubleRewardPlayer2=true;
		isDoubleRewardTime2=Time.time;
		showStatusPlayer2.doubleReward();
	}
	
	///**************** 增加体验卡 *****************/
	//不堪重负
	public void doUnbearableWeightPlayer1()
	{
		isUnbearableWeightPlayer1=true;
		isUnbearableWeightTime1=Time.time;
		showStatusPlayer1.unbearableWeight();
	}
	
	//不堪重负卡
	public void doUnbearableWeightPlayer2()
	{
		isUnbearableWeightPlayer2=true;
		isUnbearableWeightTime2=Time.time;
		showStatusPlayer2.unbearableWeight();
	}
	//不堪重负卡

	
	//伪装
	public void doCamouflagePlayer1()
	{
		isCamouflagePlayer1=true;
		isCamouflageTime1=Time.time;
		showStatusPlayer1.camouflage();
	}
	
	//伪装卡
	public void doCamouflagePlayer2()
	{
		isCamouflagePlayer2=true;
		isCamouflageTime2=Time.time;
		showStatusPlayer2.camouflage();
	}
	//伪装卡

	//子弹时间
	public void doBulletTimePlayer1()
	{
		isBulletTimePlayer1=true;
		isBulletTimeTime1=Time.time;
		showStatusPlayer1.bulletTime();
	}
	
	//子弹时间卡
	public void doBulletTimePlayer2()
	{
		isBulletTimePlayer2=true;
		isBulletTimeTime2=Time.time;
		showStatusPlayer2.bulletTime();
	}
	//子弹时间卡
	
	//东张西望
	public void doBeDazzledPlayer1()
	{
		isBeDazzledPlayer1=true;
		isBeDazzledTime1=Time.time;
		showStatusPlayer1.beDazzled();
	}
	
	//东张西望
	public void doBeDazzledPlayer2()
	{
		isBeDazzledPlayer2=true;
		isBeDazzledTime2=Time.time;
		showStatusPlayer2.beDazzled();
	}
	
	//东张西望
	
	//眩晕
	public void doVertigoPlayer1()
	{
		isVertigoPlayer1=true;
		isVertigoTime1=Time.time;
		showStatusPlayer1.vertigo();
	}
	
	//眩晕
	public void doVertigoPlayer2()
	{
		isVertigoPlayer2=true;
		isVertigoTime2=Time.time;
		showStatusPlayer2.vertigo();
	}
	//眩晕
	///**************** 增加体验卡 *****************/
	
	
	//紧急救援
	public void emergencyRescue()
	{
	}
	
	//逃之夭夭
	public void escapePlayer()
	{
		
	}

	//减速
	public void slowDown(){
		
	}

	//冰雪奇缘
	public void iceAndSnow(){

	}
	//路障
	public void roadblock(Vector3 pos){
		// Copies the incoming y into z and leaves y as it is, so (1, 2, 0) becomes (1, 2, 2)
		// before the barrier is cloned there.
		pos.z=pos.y;
		Instantiate(barrier,pos,barrier.transform.rotation);
	}

	//僵尸总动员
	public void zombieWaveAttack(){
		
	}

	public int doubleReward(int num,bool isPlayerDoubleReward1)
	{   int result=0;
		// The bool picks whose flag is read, true meaning player 1; while that player's card is
		// on, 5 becomes 10.
		if(isPlayerDoubleReward1){
		if(isDoubleRewardPlayer1)
		{
			result=2 * num;
		}
		else
		{
			result=num;
		}
		}
		else{
			if(isDoubleRewardPlayer2)
			{
				result=2 * num;
			}
			else
			{
				result=num;
			}
		}

		return result;
	}

	public int atOneFling(int num,bool isPlayerAtOneFling1)
	{   int result;
		// While the card is active the result is 0 whatever num is, so 7 becomes 0; otherwise num
		// passes through.
		if(isPlayerAtOneFling1){
		if(isAtOneFlingPlayer1){
			result=0;
		}
		else{
			result = num;
		}
		}
		else{
			if(isAtOneFlingPlayer2){
				result=0;
			}
			else{
				result = num;
			}
		}
		
		return result;
	}

	public int  doubleHit(int rate,bool isPlayerHit1)
	{
		
		int r;
		if(isPlayerHit1){
		// Doubles the rate with no cap, so 40 becomes 80 and 60 becomes 120.
		if (isDoubleHitPlayer1) {
			r= rate * 2;
		} else {
			r= rate;
		}
		}
		else{
			if (isDoubleHitPlayer2) {
				r= rate * 2;
			} else {
				r= rate;
			}
		}
		return r;
	}


	///**************** 增加体验卡 *****************/

	public int unbearableWeight(int num,bool isPlayerUnbearableWeight1)
	{   int result;
		if(isPlayerUnbearableWeight1){
		// Doubles num the same way doubleReward does, and also logs the doubled value.
		if(isUnbearableWeightPlayer1){
			result = 2 * num;	
			Debug.Log("player1:"+result);
		}else{
			result=num;
		}
		}
		else{
			if(isUnbearableWeightPlayer2){
				result = 2 * num;
				Debug.Log("player2:"+result);
			}else{
				result=num;
			}
		}
		
		return result;
	}

	//破釜沉舟卡
    public void breakThrough(bool isPlayer1)
	{
		// Only camouflage, bullet time, dazzle, vertigo and freeze are cleared; double hit,
		// atOneFling, double reward, unbearable weight and reduced hit rate keep running.
		// Timestamps are left as they are, and because the flags are now false, checkToRecover
		// skips them and never calls their own reset icons, so the icon update rests on
		// showStatus.BreakThrough.
		if(isPlayer1){
			if(isCamouflagePlayer1){
				isCamouflagePlayer1=false;
			}
			
			if(isBulletTimePlayer1){
				isBulletTimePlayer1=false;
			}
			if(isBeDazzledPlayer1){
				isBeDazzledPlayer1=false;
			}
			
			if(isVertigoPlayer1){
				isVertigoPlayer1=false;
			}
			
			if(isFrozenPlayer1)
			{	
				// Cancels the freeze at once, and with it the reset still pending.
				ResetFrozenForPlayer1();
			}		
			showStatusPlayer1.BreakThrough();
		}else{
			if(isCamouflagePlayer2){
				isCamouflagePlayer2=false;
			}
			
			if(isBulletTimePlayer2){
				isBulletTimePlayer2=false;
			}
			if(isBeDazzledPlayer2){
				isBeDazzledPlayer2=false;
			}
			
			if(isVertigoPlayer2){
				isVertigoPlayer2=false;
			}
			
			if(isFrozenPlayer2)
			{	
				ResetFrozenForPlayer2();
			}		
			showStatusPlayer2.BreakThrough();


		}
		

	}

	//偷天换日卡
	public void changeover(bool isPlayer1){
		// Each of the caller's matching effects is cleared and then started on the other player
		// through the do method, which stamps a fresh Time.time. The opponent therefore gets the
		// full duration rather than what was left, and an effect the opponent already had is
		// simply restarted.
		if(isPlayer1){
			if(isCamouflagePlayer1){
				isCamouflagePlayer1=false;
				doCamouflagePlayer2();
			}
			
			if(isBulletTimePlayer1){
				isBulletTimePlayer1=false;
				doBulletTimePlayer2();
				
			}
			if(isBeDazzledPlayer1){
				isBeDazzledPlayer1=false;
				doBeDazzledPlayer2();
			}
			
			if(isVertigoPlayer1){
				isVertigoPlayer1=false;
				doVertigoPlayer2();
				
			}
			
			if(isFrozenPlayer1)
			{	
				// Resetting first drops player 1's queued unfreeze so it cannot fire later; player
				// 2 is then frozen for a full frozenTime.
				ResetFrozenForPlayer1();
				freeze(2);
			}		
			showStatusPlayer1.ChangeOver();
		}else{
			if(isCamouflagePlayer2){
				isCamouflagePlayer2=false;
				doCamouflagePlayer1();
			}
			
			if(isBulletTimePlayer2){
				isBulletTimePlayer2=false;
				doBulletTimePlayer1();
			}
			
			if(isBeDazzledPlayer2){
				isBeDazzledPlayer2=false;
				doBeDazzledPlayer1();
			}
			
			if(isVertigoPlayer2){
				isVertigoPlayer2=false;
				doVertigoPlayer1();
			}
			
			if(isFrozenPlayer2)
			{	
				ResetFrozenForPlayer2();
				freeze(1);
			}		
			showStatusPlayer2.ChangeOver();
			
			
		}

	}
	


	///**************** 增加体验卡 *****************/
	
	
	//冰封卡
	public void freeze(int player) {
		// Only 1 selects player 1; any other value, such as 0 or 3, freezes player 2.
		if (player == 1) {
			if(isFrozenPlayer1){
				// A freeze already running has its queued reset cancelled, so the new freeze ends
				// frozenTime after now instead of at the older time.
				CancelInvoke("ResetFrozenForPlayer1");
			}
			isFrozenPlayer1 = true;
			// Invoke finds the method by its name string, so renaming ResetFrozenForPlayer1 would
			// stop the freeze from ending without any compile error.
			Invoke("ResetFrozenForPlayer1", frozenTime);
			showStatusPlayer1.setFreeze();
		} else {
			if(isFrozenPlayer2){
				CancelInvoke("ResetFrozenForPlayer2");
			}
			isFrozenPlayer2 = true;
			Invoke("ResetFrozenForPlayer2", frozenTime);
			showStatusPlayer2.setFreeze();	//冰封图标
		}
		
	}

	
	void ResetFrozenForPlayer1()
	{	
		// Matters when called directly from breakThrough or changeover: it drops the reset still
		// queued by freeze so that it cannot cut short a later freeze. When this runs from that
		// queued Invoke, nothing is left to cancel.
		CancelInvoke("ResetFrozenForPlayer1");
		isFrozenPlayer1=false;
		showStatusPlayer1.freezeReset();	//冰封图标
	}
	
	
	void ResetFrozenForPlayer2()
	{	
		CancelInvoke("ResetFrozenForPlayer2");
		isFrozenPlayer2=false;
		showStatusPlayer2.freezeReset();	//冰封图标
	}
	
	public bool IsFrozen(bool isPlayer1)
	{
		return isPlayer1 ? isFrozenPlayer1 : isFrozenPlayer2;
	}
	//冰封卡
	
	//子弹时间卡
	public float bulletTime(float time,bool isPlayerBulletTime1, float factor = 1)//子弹时间卡1
	{   float result=0f;
		if(isPlayerBulletTime1){
		if (isBulletTimePlayer1) {
			// Scales by ten times factor only while active: time 0.5 with factor 1 gives 5, and
			// with factor 0.2 gives 1. When the card is off, factor is ignored and time comes back
			// as is.
			result = time * 10 * factor;
		} else {
			result= time;
		}
		}
		else
		{
			if (isBulletTimePlayer2) {
				result = time * 10 * factor;
			} else {
				result= time;
			}
		}


		return result;	
	}
	//子弹时间卡
	
	//伪装卡
	public bool camouflage(bool isPlayerCamouflage1)//伪装卡1
	{   bool result;
		// The result is simply the chosen player's camouflage flag.
		if(isPlayerCamouflage1){
		if (isCamouflagePlayer1) {
			result= true; 
		} else {
			result= false;
		}
		}
		else{
			if (isCamouflagePlayer2) {
				result= true; 
			} else {
				result= false;
			}
		}
		return result;
	}
	//伪装卡
	
	//眩晕卡
	public float vertigo(float angle,bool isPlayerVertigo1)//眩晕卡
	{
		float result;
		if(isPlayerVertigo1){
		if (isVertigoPlayer1) {
			// Negates the angle while active, so 30 becomes -30.
			result = -angle;
		} else {
			result=angle;
		}
		}
		else{
			if (isVertigoPlayer2) {
				result = -angle;
			} else {
				result=angle;
			}
		}
		return result;
	}
	//眩晕卡
	
	//东张西望
	public int beDazzled(int rate,bool isPlayerBeDazzled1)//东张西望1
	{
		int result;
		if(isPlayerBeDazzled1){
		if (isBeDazzledPlayer1) {
			// Integer division truncates toward zero: 45 gives 22 and -5 gives -2.
			result = rate / 2;
		} else {
			result= rate;
		}
		}
		else{
			if (isBeDazzledPlayer2) {
				result = rate / 2;
			} else {
				result= rate;
			}
		}
		return result;
	
	}
	//东张西望
	
	///**************** 增加体验卡 *****************/
	
	
	
	
	
	
	bool resetInfo(float time,bool isPlayer1,int timing)
	{
		// The comparison is strictly greater than. A card stamped at 12.3 with timing 10 is still
		// on at 22.3, where 10 seconds have passed, and is cleared at 23.3, where 11 have passed.
		if(Time.time-time>timing)
		{
			// isPlayer1 is a copy of the caller's flag, so this assignment changes nothing
			// outside; callers must store the returned value, as checkToRecover does.
			isPlayer1=false;
		}
		
		return isPlayer1;
	}
	//降低命中卡
	public void doReduceHitRatePlayer1()
	{
		isSetReduceHitRate1 = true;
		isSetReduceHitRateTime1=Time.time;
		showStatusPlayer1.setReduceHitRate();
	}
	public void doReduceHitRatePlayer2()
	{
		isSetReduceHitRate2 = true;
		isSetReduceHitRateTime2=Time.time;
		showStatusPlayer2.setReduceHitRate();
	}


	public int setReduceHitRate(int rate,bool isSetReduceHitRatePlayer1)
	{
		int r;
		if(isSetReduceHitRatePlayer1){
		if (isSetReduceHitRate1) {//若降低击中卡不为空
			// Subtracts a flat 20 points with no floor, so 50 becomes 30 and 10 becomes -10.
			r = rate - 20;
		} else {
			r =rate;	//命中率不变
		}
		}else{
			if (isSetReduceHitRate2) {//若降低击中卡不为空
				r = rate - 20;
			} else {
				r =rate;	//命中率不变
			}
		}
		
		return r;
	}
	
	
	///**************** 增加体验卡 *****************/
	
	
	
	
	
	void Start () {
		// The first check comes after one second and then one every second, on scaled time; with
		// Time.timeScale at 0 the checks stop and no card expires.
		InvokeRepeating("checkToRecover",1,1);
	}
	

	/// <summary>
	/// Polled once per second from Start, so a card can outlive its duration by up to a second.
	/// Each player's copy of a card is checked on its own.
	/// </summary>
	void checkToRecover()
	{
		// Guarding on the flag makes each reset icon call happen once, on the poll that first
		// finds the card expired. The durations below, in seconds, are double hit 10, atOneFling
		// 5, double reward 10, bullet time 8, unbearable weight 10, camouflage 8, dazzle 8,
		// vertigo 8 and reduced hit rate 8.
		if(isDoubleHitPlayer1)
		{
			isDoubleHitPlayer1 = resetInfo(isDoubleHitTime1,isDoubleHitPlayer1,10);
			if(!isDoubleHitPlayer1)
			{
				showStatusPlayer1.doubleHitReset();
			}
		}
		if(isDoubleHitPlayer2)
		{
			isDoubleHitPlayer2 = resetInfo(isDoubleHitTime2,isDoubleHitPlayer2,10);
			if(!isDoubleHitPlayer2)
			{
				showStatusPlayer2.doubleHitReset();
			}
		}


		//一击致命卡

		if(isAtOneFlingPlayer1)
		{
			isAtOneFlingPlayer1 = resetInfo(isAtOneFlingTime1,isAtOneFlingPlayer1,5);
			if(!isAtOneFlingPlayer1)
			{
				showStatusPlayer1.atOneFlingReset();
			}
		}
		if(isAtOneFlingPlayer2)
		{
			isAtOneFlingPlayer2 = resetInfo(isAtOneFlingTime2,isAtOneFlingPlayer2,5);
			if(!isAtOneFlingPlayer2)
			{
				showStatusPlayer2.atOneFlingReset();
			}
		}
		
		//双倍奖赏
		if(isDoubleRewardPlayer1)
		{
			isDoubleRewardPlayer1 = resetInfo(isDoubleRewardTime1,isDoubleRewardPlayer1,10);
			if(!isDoubleRewardPlayer1)
			{
				showStatusPlayer1.doubleRewardReset();
			}
		}
		if(isDoubleRewardPlayer2)
		{
			isDoubleRewardPlayer2=resetInfo(isDoubleRewardTime2,isDoubleRewardPlayer2,10);
			if(!isDoubleRewardPlayer2)
			{
				showStatusPlayer2.doubleRewardReset();	
			}
		}
		
		//子弹时间
		if(isBulletTimePlayer1)
		{
			isBulletTimePlayer1=resetInfo(isBulletTimeTime1,isBulletTimePlayer1,8);
			if(!isBulletTimePlayer1)
			{
				showStatusPlayer1.bulletTimeReset();
			}
		}
		if(isBulletTimePlayer2)
		{
			isBulletTimePlayer2=resetInfo(isBulletTimeTime2,isBulletTimePlayer2,8);
			if(!isBulletTimePlayer2)
			{
				showStatusPlayer2.bulletTimeReset();
			}
		}
		
		///**************** 增加体验卡 *****************/
		//不堪重负卡
		if(isUnbearableWeightPlayer1){
			isUnbearableWeightPlayer1=resetInfo(isUnbearableWeightTime1,isUnbearableWeightPlayer1,10);
			if(!isUnbearableWeightPlayer1)
			{
				showStatusPlayer1.unbearableWeightReset();
			}
		}
		if(isUnbearableWeightPlayer2)
		{
			isUnbearableWeightPlayer2=resetInfo(isUnbearableWeightTime2,isUnbearableWeightPlayer2,10);
			if(!isUnbearableWeightPlayer2)
			{
				showStatusPlayer2.unbearableWeightReset();
			}
		}
		//不堪重负卡
		
		//伪装卡
		if(isCamouflagePlayer1){
			isCamouflagePlayer1 =resetInfo(isCamouflageTime1,isCamouflagePlayer1,8);
			if(!isCamouflagePlayer1)
			{
				showStatusPlayer1.camouflageReset();
			}
		}
		if(isCamouflagePlayer2){
			isCamouflagePlayer2 =resetInfo(isCamouflageTime2,isCamouflagePlayer2,8);
			if(!isCamouflagePlayer2)
			{
				showStatusPlayer2.camouflageReset();
			}
		}
		//伪装卡
		
		//东张西望卡
		if(isBeDazzledPlayer1){
			isBeDazzledPlayer1 =resetInfo(isBeDazzledTime1,isBeDazzledPlayer1,8);
			if(!isBeDazzledPlayer1)
			{
				showStatusPlayer1.beDazzledReset();
			}
		}
		if(isBeDazzledPlayer2){
			isBeDazzledPlayer2 =resetInfo(isBeDazzledTime2,isBeDazzledPlayer2,8);
			if(!isBeDazzledPlayer2)
			{
				showStatusPlayer2.beDazzledReset();
			}
		}
		//东张西望卡
		//眩晕卡
		if(isVertigoPlayer1){
			isVertigoPlayer1 =resetInfo(isVertigoTime1,isVertigoPlayer1,8);
			if(!isVertigoPlayer1)
			{
				showStatusPlayer1.vertigoReset();
			}
		}
		if(isVertigoPlayer2){
			isVertigoPlayer2 =resetInfo(isVertigoTime2,isVertigoPlayer2,8);
			if(!isVertigoPlayer2)
			{
				showStatusPlayer2.vertigoReset();
			}
		}
		//眩晕卡

		//降低击中卡
		if (isSetReduceHitRate1) {
			isSetReduceHitRate1 =resetInfo(isSetReduceHitRateTime1,isSetReduceHitRate1,8);
			if(!isSetReduceHitRate1)
			{
				showStatusPlayer1.setReduceHitRateReset();
			}
		}
		if(isSetReduceHitRate2){
			isSetReduceHitRate2 =resetInfo(isSetReduceHitRateTime2,isSetReduceHitRate2,8);
			if(!isSetReduceHitRate2)
			{
				showStatusPlayer2.setReduceHitRateReset();
			}
		}

		///**************** 增加体验卡 *****************/
	}
}
