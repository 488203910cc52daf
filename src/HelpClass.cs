/*
 * Static helpers. One picks a random enum value, using a weighted roll over nine types for
 * ZombieType. Others format vectors as text and read or write one character of a string used as
 * 0/1 flags.
 */
using UnityEngine;
using System;

public class HelpClass : MonoBehaviour {
	
	public static T GetRandomEnum<T>(int tripOut=0)//泛型方法：获取枚举类型随机值
	{
		Array array = Enum.GetValues(typeof(T));
		// When tripOut is as large as the number of values there is nothing left to pick, so an
		// error is logged and Application.Quit is requested.
		if(tripOut >= array.Length){
			Debug.LogError("tripOut is larger than enmu length, we will stop work.");
			Application.Quit();
		}
		T result;
		// Type.ToString gives the full name, so this matches only a ZombieType declared outside
		// any namespace.
		if(typeof(T).ToString().Equals("ZombieType")){
			// Each type rolls a uniform integer from 1 to one below its bound, and the highest
			// roll wins. Larger bounds therefore win more often, and ties go to the type listed
			// first.
			int zombieCitizen = UnityEngine.Random.Range(1,40);
			int zombieBoy = UnityEngine.Random.Range(1,40);
			int zombieClerk = UnityEngine.Random.Range(1,30);
			int zombieNurse = UnityEngine.Random.Range(1,20);
			int zombieGeezer = UnityEngine.Random.Range(1,20);
			int zombieSwimmer = UnityEngine.Random.Range(1,20);
			int zombieTaxiDriver = UnityEngine.Random.Range(1,15);
			int zombieCook = UnityEngine.Random.Range(1,15);
			int zombieCityManager = UnityEngine.Random.Range(1,10);
			int[] rolls = {zombieCitizen,zombieBoy,zombieClerk,zombieNurse,zombieGeezer,zombieSwimmer,zombieTaxiDriver,zombieCook,zombieCityManager};
			int max =Mathf.Max(rolls);
			result = PickHighestRoll<T>(array,zombieCitizen,zombieBoy,zombieClerk,zombieNurse,zombieGeezer,zombieSwimmer,zombieTaxiDriver,zombieCook,zombieCityManager,max);
		}else{
			// tripOut cuts values from the end: with 5 values and tripOut 1, the index is 0 to 3.
			result = (T)array.GetValue(UnityEngine.Random.Range(0, (array.Length-tripOut)));
		}
		return result;
	}

	/// <summary>
	/// Maps the winning roll to a position in enum value order, so the first nine ZombieType values
	/// must follow the same order as the rolls.
	/// </summary>
	private static T PickHighestRoll<T>(Array ary,int zombieCitizen,int zombieBoy,int zombieClerk,int zombieNurse,int zombieGeezer,int zombieSwimmer,int zombieTaxiDriver,int zombieCook,int zombieCityManager,int max){
		T result;
		if(max == zombieCitizen){
			result = (T)ary.GetValue(0);
		}else if(max == zombieBoy){
			result = (T)ary.GetValue(1);
		}else if(max == zombieClerk){
			result = (T)ary.GetValue(2);
		}else if(max == zombieNurse){
			result = (T)ary.GetValue(3);
		}else if(max == zombieGeezer){
			result = (T)ary.GetValue(4);
		}else if(max == zombieSwimmer){
			result = (T)ary.GetValue(5);
		}else if(max == zombieTaxiDriver){
			result = (T)ary.GetValue(6);
		}else if(max == zombieCook){
			result = (T)ary.GetValue(7);
		}else if(max == zombieCityManager){
			result = (T)ary.GetValue(8);
		}else{
			result = (T)ary.GetValue(9);
		}
		return result;
	}

	public static string GetVectorString(Vector3 v){
		return "(" + v.x + "," + v.y + "," + v.z + ")";
	}

	public static string GetVectorString(Vector2 v){
		return "(" + v.x + "," + v.y + ")";
	}

	//获取相应位置上的数值
	public static string GetBitNumber(string target,int index){
		string result = string.Empty;
		if(target != null){
			// An index at or past the end logs an error, and then Substring throws
			// ArgumentOutOfRangeException.
			if(index >= target.Length){
				Debug.LogError("超出范围");
			}
			result = target.Substring(index,1);
		}
		return result;
	}

	public static void SetBitNumber(ref string target,int index,bool unlock = true){
		if(unlock){
			// Replaces the character at index, or appends when index equals the length; for
			// example, ("000",1) becomes "010" and ("00",2) becomes "001".
			target = target.Substring(0,index)+"1"+target.Substring(Mathf.Min(index+1,target.Length));
		}else{
			target = target.Substring(0,index)+"0"+target.Substring(Mathf.Min(index+1,target.Length));
		}
	}

}
