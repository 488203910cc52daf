/*
 * Plays a voice clip for one character by forwarding to the SoundManage found above it, choosing
 * the SoundManage method from voiceOfType. Animal types sound only through playAnimalClip, and
 * person types through playOrdinary, playDoSkill, playInjured and playDie. A type outside a
 * method's cases plays nothing. Start must run before any play call, because it fetches the
 * SoundManage and overwrites any inspector value.
 */
using UnityEngine;


public class SoundControl : MonoBehaviour {

	/// <summary>
	/// Replaced in Start by the nearest SoundManage on this object or an ancestor; with none found,
	/// it is null.
	/// </summary>
	public SoundManage _SoundManage;
	//配置器，预设人物节点
	public enum VoiceOfType 
	{
		// 动物
		Squirrel,   //松鼠
		Monkey,     //猴子
		Bear,       //黑熊
		Lion,       //狮子
		
		
		/// <summary>
		/// Person types start here, and only these have skill, injured and die clips.
		/// </summary>
		Boy,        //男孩
		Citizen,    //路人
		CityManager,//城管
		Clerk,      //店员
		Cook,       //厨师
		Geezer,     //老头
		Nurse,      //护士
		Swimmer,    //游泳者
		TaxiDriver  //出租车司机
	};  
	
	/// <summary>
	/// Bear by default, so an unconfigured component responds only to playAnimalClip.
	/// </summary>
	public VoiceOfType voiceOfType = VoiceOfType.Bear;
	
	// Use this for initialization
	void Start () {
		_SoundManage = NGUITools.FindInParents<SoundManage>(gameObject);
	}
	
	/// <summary>
	/// Handles only the four animals; person types reach the default case and stay silent.
	/// </summary>
	public void playAnimalClip()
	{
		switch(voiceOfType)
		{
			case VoiceOfType.Squirrel:
			_SoundManage.playSquirrelClip();
			break;
			case VoiceOfType.Monkey:
			_SoundManage.playMonkeyClip();
			break;
			case VoiceOfType.Bear:
			_SoundManage.playBearClip();
			break;
			case VoiceOfType.Lion:
			_SoundManage.playLionClip();
			break;			       			       
			default:
			break;
		}
	}
	
	
	/// <summary>
	/// Plays the basic line for the nine person types; animals reach the default case and stay
	/// silent.
	/// </summary>
	public void playOrdinary()
	{
		switch(voiceOfType)
		{
			case VoiceOfType.Boy:
			_SoundManage.playBoyClip();
			break;
			case VoiceOfType.Citizen:
			_SoundManage.playCitizenClip();
			break;
			case VoiceOfType.CityManager:
			_SoundManage.playCityManagerClip();
			break;
			case VoiceOfType.Clerk:
			_SoundManage.playClerkClip();
			break;
			case VoiceOfType.Cook:
			_SoundManage.playCookClip();
			break;
			case VoiceOfType.Geezer:
			_SoundManage.playGeezerClip();
			break;
			case VoiceOfType.Nurse:
			_SoundManage.playNurseClip();
			break;
			case VoiceOfType.Swimmer:
			_SoundManage.playSwimmerClip();
			break;
			case VoiceOfType.TaxiDriver:
			_SoundManage.playTaxiDriverClip();
			break;
			default:
			break;
		}
	}
	
	/// <summary>
	/// Same person-type mapping as playOrdinary, but to each type's skill clip.
	/// </summary>
	public void playDoSkill()
	{
		switch(voiceOfType)
		{
			case VoiceOfType.Boy:
			_SoundManage.playBoySkillClip();
			break;
			case VoiceOfType.Citizen:
			_SoundManage.playCitizenSkillClip();
			break;
			case VoiceOfType.CityManager:
			_SoundManage.playCityManagerSkillClip();
			break;
			case VoiceOfType.Clerk:
			_SoundManage.playClerkSkillClip();
			break;
			case VoiceOfType.Cook:
			_SoundManage.playCookSkillClip();
			break;
			case VoiceOfType.Geezer:
			_SoundManage.playGeezerSkillClip();
			break;
			case VoiceOfType.Nurse:
			_SoundManage.playNurseSkillClip();
			break;
			case VoiceOfType.Swimmer:
			_SoundManage.playSwimmerSkillClip();
			break;
			case VoiceOfType.TaxiDriver:
			_SoundManage.playTaxiDriverSkillClip();
			break;
			default:
			break;
		}
	}
	
	
	/// <summary>
	/// Injured clip per person type; an animal voiceOfType plays nothing here.
	/// </summary>
	public void playInjured()
	{
		switch(voiceOfType)
		{
			case VoiceOfType.Boy:
			_SoundManage.playBoyInjuredClip();
			break;
			case VoiceOfType.Citizen:
			_SoundManage.playCitizenInjuredClip();
			break;
			case VoiceOfType.CityManager:
			_SoundManage.playCityManagerInjuredClip();
			break;
			case VoiceOfType.Clerk:
			_SoundManage.playClerkInjuredClip();
			break;
			case VoiceOfType.Cook:
			_SoundManage.playCookInjuredClip();
			break;
			case VoiceOfType.Geezer:
			_SoundManage.playGeezerInjuredClip();
			break;
			case VoiceOfType.Nurse:
			_SoundManage.playNurseInjuredClip();
			break;
			case VoiceOfType.Swimmer:
			_SoundManage.playSwimmerInjuredClip();
			break;
			case VoiceOfType.TaxiDriver:
			_SoundManage.playTaxiDriverInjuredClip();
			break;
			default:
			break;
		}
	}
	
	/// <summary>
	/// Die clip per person type; SoundManage holds no die clip for animals, so they fall to the
	/// default.
	/// </summary>
	public void playDie()
	{
		switch(voiceOfType)
		{
			case VoiceOfType.Boy:
			_SoundManage.playBoyDieClip();
			break;
			case VoiceOfType.Citizen:
			_SoundManage.playCitizenDieClip();
			break;
			case VoiceOfType.CityManager:
			_SoundManage.playCityManagerDieClip();
			break;
			case VoiceOfType.Clerk:
			_SoundManage.playClerkDieClip();
			break;
			case VoiceOfType.Cook:
			_SoundManage.playCookDieClip();
			break;
			case VoiceOfType.Geezer:
			_SoundManage.playGeezerDieClip();
			break;
			case VoiceOfType.Nurse:
			_SoundManage.playNurseDieClip();
			break;
			case VoiceOfType.Swimmer:
			_SoundManage.playSwimmerDieClip();
			break;
			case VoiceOfType.TaxiDriver:
			_SoundManage.playTaxiDriverDieClip();
			break;
			default:
			break;
		}
	}
	
}
