/// <summary>
/// Names the keys under which saved values are stored; SystemTime reads continuousTime, oldDay and
/// oldYear from PlayerPrefs with these keys. Each string equals its field name. Renaming a field
/// keeps saved data, but changing a string loses whatever was stored under the old one. The fields
/// are static and not readonly, so any code can reassign them.
/// </summary>
public class PlayerPreKey{

	public static string GoldSum = "GoldSum";
	public static string getGoldZero="getGoldZero";

	public static string dieZombieNum = "dieZombieNum";
	public static string dieByStone = "dieByStone";

	/// <summary>
	/// SystemTime reads these three at start as the last login's year, its day of the year and the
	/// run of consecutive login days, with defaults 0, 0 and 1.
	/// </summary>
	public static string oldYear="oldYear";
	public static string oldDay="oldDay";
	public static string continuousTime="continuousTime";

	public static string dieCitizen="dieCitizen";
	public static string dieCityManager="dieCityManager";
	public static string dieBoy="dieBoy";
	public static string dieTaxiDriver="dieTaxiDriver";
	public static string dieTeacher="dieTeacher";
	public static string dieSwimmer="dieSwimmer";

	/// <summary>
	/// Key spellings such as "uesCardNum" and "Buyed" are part of the stored data and must stay
	/// exactly as they are.
	/// </summary>
	public static string uesCardNum="uesCardNum";
	public static string doubleHitNum="doubleHitNum";
	public static string atOneFlingNum="atOneFlingNum";
	public static string doubleRewardNum="doubleRewardNum";
	public static string zombieWaveAttackNum="zombieWaveAttackNum";
	public static string roadblockNum="roadblockNum";
	public static string achievementTime="achievementTime";

	public static string cardBuyedIdState = "cardBuyedIdState";

	//coin
	public static string coinAchieve1="coinAchieve1";
	/// <summary>
	/// Achievement keys are numbered from 1 with no gaps: ten coin keys, seventeen zombie keys and
	/// thirteen other keys.
	/// </summary>
	public static string coinAchieve2="coinAchieve2";
	public static string coinAchieve3="coinAchieve3";
	public static string coinAchieve4="coinAchieve4";
	public static string coinAchieve5="coinAchieve5";
	public static string coinAchieve6="coinAchieve6";
	public static string coinAchieve7="coinAchieve7";
	public static string coinAchieve8="coinAchieve8";
	public static string coinAchieve9="coinAchieve9";
	public static string coinAchieve10="coinAchieve10";
	//zombie
	public static string zombieAchieve1="zombieAchieve1";
	public static string zombieAchieve2="zombieAchieve2";
	public static string zombieAchieve3="zombieAchieve3";
	public static string zombieAchieve4="zombieAchieve4";
	public static string zombieAchieve5="zombieAchieve5";
	public static string zombieAchieve6="zombieAchieve6";
	public static string zombieAchieve7="zombieAchieve7";
	public static string zombieAchieve8="zombieAchieve8";
	public static string zombieAchieve9="zombieAchieve9";
	public static string zombieAchieve10="zombieAchieve10";

	/// <summary>
	/// The zombie achievement keys continue here from 11 to 17.
	/// </summary>
	public static string zombieAchieve11="zombieAchieve11";
	public static string zombieAchieve12="zombieAchieve12";
	public static string zombieAchieve13="zombieAchieve13";
	public static string zombieAchieve14="zombieAchieve14";
	public static string zombieAchieve15="zombieAchieve15";
	public static string zombieAchieve16="zombieAchieve16";
	public static string zombieAchieve17="zombieAchieve17";
	//other
	public static string otherAchieve1="otherAchieve1";
	public static string otherAchieve2="otherAchieve2";
	public static string otherAchieve3="otherAchieve3";
	public static string otherAchieve4="otherAchieve4";
	public static string otherAchieve5="otherAchieve5";
	public static string otherAchieve6="otherAchieve6";
	public static string otherAchieve7="otherAchieve7";
	public static string otherAchieve8="otherAchieve8";
	public static string otherAchieve9="otherAchieve9";
	public static string otherAchieve10="otherAchieve10";
	public static string otherAchieve11="otherAchieve11";
	public static string otherAchieve12="otherAchieve12";
	public static string otherAchieve13="otherAchieve13";

}
