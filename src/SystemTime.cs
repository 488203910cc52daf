using UnityEngine;
using System;

public class SystemTime : MonoBehaviour {
	public static int year;
	public static int day;
	public static int oldYear;
	public static int oldDay;
	int checkTimeInterval = 5;
	GameLogic gl;
	int[] minuteArray;
	int[] rewardArray;
	public int currentIndex;
	public int currentMinute;
	public static int continuousTime = 1;
	WidgetsManager widgetsManager;

	void Start () {
		// The streak starts at 1 when nothing is saved.
		continuousTime = PlayerPrefs.GetInt(PlayerPreKey.continuousTime,1);
		//第一步，取出之前登入的时间
		year = DateTime.Now.Year;
		day = DateTime.Now.DayOfYear;
		oldDay = PlayerPrefs.GetInt(PlayerPreKey.oldDay,0);
		oldYear = PlayerPrefs.GetInt(PlayerPreKey.oldYear,0);
		gl = GetComponent<GameLogic>();
		widgetsManager = GetComponent<WidgetsManager>();
		calculateTime();
		InitTimeArray();
		// The first check comes after 5 minutes, then one every 5 minutes.
		InvokeRepeating("CheckTime",checkTimeInterval*60,checkTimeInterval*60);
	}

	void InitTimeArray(){
		minuteArray = new int[5]{5,10,15,20,30};
		rewardArray = new int[5]{50,100,200,300,500};
		currentIndex = 0;
		currentMinute = 0;
	}
	
	/// <summary>
	/// Adds a day after a one-day gap, resets to 1 after a longer gap or in another year, and leaves a
	/// same-day login unchanged. The year only rolls over from the last day, which is 366 when
	/// oldYear % 4 is 0, to day 1 of the next year.
	/// </summary>
	void calculateTime(){
		if(oldYear % 4==0)
		{
			if(oldDay == 366){
				if(day == 1 && year - oldYear == 1){
					continuousTime ++;
				}else if(year != oldYear){
					continuousTime =1;
				}
			}else{
				if(day - oldDay ==1 && year == oldYear){
					continuousTime ++;
				}else if(day - oldDay>1 || year != oldYear){
					continuousTime =1;
				}
			}
		}else{
			if(oldDay == 365){
				if(day == 1 && year - oldYear == 1){
					continuousTime ++;
				}else if(year != oldYear){
					continuousTime =1;
				}
			}else{
				if(day - oldDay ==1 && year == oldYear){
					continuousTime ++;
				}else if(day - oldDay>1 || year != oldYear){
					continuousTime =1;
				}
			}	
		}	
	}

	void CheckTime(){
		currentMinute += checkTimeInterval;
		// The reward is read before the index moves, so payouts go 50, 100, 200, 300, then 500
		// every 30 minutes.
		if(currentMinute >= minuteArray[currentIndex]){
			int rewardGold = rewardArray[currentIndex];
			currentIndex ++;
			if(currentIndex >= minuteArray.Length-1){
				currentIndex = minuteArray.Length-1;
			}
			gl.AddGoldFormTime(rewardGold);
			widgetsManager.ShowTipWindow("在线时间"+currentMinute+"分钟,奖励"+rewardGold+"金币",4);
			currentMinute = 0;
		}
	}
}
