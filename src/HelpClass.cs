using UnityEngine;
using System;

public class HelpClass : MonoBehaviour {
	
	/// <summary>
	/// tripOut drops that many values from the end of the enum. A tripOut that is too large logs an
	/// error and asks the app to quit.
	/// </summary>
	public static T GetRandomEnum<T>(int tripOut=0)//泛型方法：获取枚举类型随机值
	{
		Array array = Enum.GetValues(typeof(T));
		if(tripOut >= array.Length){
			Debug.LogError("tripOut is larger than enmu length, we will stop work.");
			Application.Quit();
		}
		T _temp;
		// ZombieType ignores tripOut. Each type rolls its own range and the highest roll wins, so
		// wider ranges win more often, and a tie goes to the earlier type.
		if(typeof(T).ToString().Equals("ZombieType")){
			int zombieCitizen = UnityEngine.Random.Range(1,40);
			int zombieBoy = UnityEngine.Random.Range(1,40);
			int zombieClerk = UnityEngine.Random.Range(1,30);
			int zombieNurse = UnityEngine.Random.Range(1,20);
			int zombieGeezer = UnityEngine.Random.Range(1,20);
			int zombieSwimmer = UnityEngine.Random.Range(1,20);
			int zombieTaxiDriver = UnityEngine.Random.Range(1,15);
			int zombieCook = UnityEngine.Random.Range(1,15);
			int zombieCityManager = UnityEngine.Random.Range(1,10);
			int[] tempArray = {zombieCitizen,zombieBoy,zombieClerk,zombieNurse,zombieGeezer,zombieSwimmer,zombieTaxiDriver,zombieCook,zombieCityManager};
			int max =Mathf.Max(tempArray);
			_temp = getTempTValue<T>(array,zombieCitizen,zombieBoy,zombieClerk,zombieNurse,zombieGeezer,zombieSwimmer,zombieTaxiDriver,zombieCook,zombieCityManager,max);
		}else{
			// Integer Random.Range excludes its max. E.g. 5 values with tripOut 1 pick index 0 to
			// 3.
			_temp = (T)array.GetValue(UnityEngine.Random.Range(0, (array.Length-tripOut)));
		}
		return _temp;
	}

	/// <summary>
	/// Each roll maps to the enum value at its argument position, 0 to 8.
	/// </summary>
	private static T getTempTValue<T>(Array ary,int zombieCitizen,int zombieBoy,int zombieClerk,int zombieNurse,int zombieGeezer,int zombieSwimmer,int zombieTaxiDriver,int zombieCook,int zombieCityManager,int max){
		T _temp;
		if(max == zombieCitizen){
			_temp = (T)ary.GetValue(0);
		}else if(max == zombieBoy){
			_temp = (T)ary.GetValue(1);
		}else if(max == zombieClerk){
			_temp = (T)ary.GetValue(2);
		}else if(max == zombieNurse){
			_temp = (T)ary.GetValue(3);
		}else if(max == zombieGeezer){
			_temp = (T)ary.GetValue(4);
		}else if(max == zombieSwimmer){
			_temp = (T)ary.GetValue(5);
		}else if(max == zombieTaxiDriver){
			_temp = (T)ary.GetValue(6);
		}else if(max == zombieCook){
			_temp = (T)ary.GetValue(7);
		}else if(max == zombieCityManager){
			_temp = (T)ary.GetValue(8);
		}else{
			_temp = (T)ary.GetValue(9);
		}
		return _temp;
	}

	public static string GetVectorString(Vector3 tmp){
		string r = "(" + tmp.x + "," + tmp.y + "," + tmp.z + ")";
		return r;
	}

	public static string GetVectorString(Vector2 tmp){
		string r = "(" + tmp.x + "," + tmp.y + ")";
		return r;
	}

	//获取相应位置上的数值
	public static string GetBitNumber(string target,int index){
		string result = string.Empty;
		if(target != null){
			if(index >= target.Length){
				Debug.LogError("超出范围");
			}
			result = target.Substring(index,1);
		}
		return result;
	}

	/// <summary>
	/// Writes 1 or 0 at index. E.g. "000" at index 1 gives "010". An index equal to Length appends
	/// the digit.
	/// </summary>
	public static void SetBitNumber(ref string target,int index,bool unlock = true){
		if(unlock){
			target = target.Substring(0,index)+"1"+target.Substring(Mathf.Min(index+1,target.Length));
		}else{
			target = target.Substring(0,index)+"0"+target.Substring(Mathf.Min(index+1,target.Length));
		}
	}

}
