/*
 * Holds one AudioClip per character and situation, set in the inspector, and plays each on this
 * object's AudioSource with PlayOneShot. SoundControl components below it call these methods,
 * choosing by their voice type. Each of the four animals has one clip. Each of the nine person
 * types has a basic, a skill, an injured and a die clip.
 */
using UnityEngine;


public class SoundManage : MonoBehaviour
{
	
	/// <summary>
	/// Static, so one value is shared by every SoundManage and applied only in Start. AudioSource
	/// volume runs from 0 to 1, so the default 100 means full volume.
	/// </summary>
	public static float volume = 100;
	
	//配置不同人物的AudioClip音频文件
	// 动物
	public AudioClip SquirrelClip;
	//动物
	public AudioClip MonkeyClip;
	//动物
	public AudioClip BearClip;
	//动物
	public AudioClip LionClip;
	
	/// <summary>
	/// Basic lines for the person types, played through SoundControl.playOrdinary.
	/// </summary>
	public AudioClip BoyClip;
	
	public AudioClip CitizenClip;
	
	public AudioClip CityManagerClip;
	
	public AudioClip ClerkClip;
	
	public AudioClip CookClip;
	
	public AudioClip GeezerClip;
	
	public AudioClip NurseClip;
	
	public AudioClip SwimmerClip;
	
	public AudioClip TaxiDriverClip;
	
	/// <summary>
	/// Skill clips, one per person type, played through SoundControl.playDoSkill.
	/// </summary>
	public AudioClip skillBoyClip;
	
	public AudioClip skillCitizenClip;
	
	public AudioClip skillCityManagerClip;
	
	public AudioClip skillClerkClip;
	
	public AudioClip skillCookClip;
	
	public AudioClip skillGeezerClip;
	
	public AudioClip skillNurseClip;
	
	public AudioClip skillSwimmerClip;
	
	public AudioClip skillTaxiDriverClip;
	
	/// <summary>
	/// Injured clips, one per person type, played through SoundControl.playInjured.
	/// </summary>
	public AudioClip injuredBoyClip;
	
	public AudioClip injuredCitizenClip;
	
	public AudioClip injuredCityManagerClip;
	
	public AudioClip injuredClerkClip;
	
	public AudioClip injuredCookClip;
	
	public AudioClip injuredGeezerClip;
	
	public AudioClip injuredNurseClip;
	
	public AudioClip injuredSwimmerClip;
	
	public AudioClip injuredTaxiDriverClip;
	
	/// <summary>
	/// Die clips, one per person type, played through SoundControl.playDie.
	/// </summary>
	public AudioClip dieBoyClip;
	
	public AudioClip dieCitizenClip;
	
	public AudioClip dieCityManagerClip;
	
	public AudioClip dieClerkClip;
	
	public AudioClip dieCookClip;
	
	public AudioClip dieGeezerClip;
	
	public AudioClip dieNurseClip;
	
	public AudioClip dieSwimmerClip;
	
	public AudioClip dieTaxiDriverClip;
	
	
	
	
	
	// Use this for initialization
	void Start ()
	{
		// Reads the static volume once, so later changes to it do not reach a source that has
		// already started.
		audio.volume = volume;
		
	}
	
	public void playSquirrelClip()
	{
		// PlayOneShot plays over anything already sounding on the source and leaves its assigned
		// clip unchanged, so voices can overlap.
		audio.PlayOneShot(SquirrelClip);	
	}
	
	public void playMonkeyClip()
	{
		audio.PlayOneShot(MonkeyClip);	
	}
	
	public void playBearClip()
	{
		audio.PlayOneShot(BearClip);	
	}
	
	public void playLionClip()
	{
		audio.PlayOneShot(LionClip);	
	}
	
	
	/// <summary>
	/// Person-type basic clips; each method plays exactly the field of the same character.
	/// </summary>
	public void playBoyClip()
	{
		audio.PlayOneShot(BoyClip);	
	}
	
	public void playCitizenClip()
	{
		audio.PlayOneShot(CitizenClip);	
	}
	
	public void playCityManagerClip()
	{
		audio.PlayOneShot(CityManagerClip);	
	}
	
	public void playClerkClip()
	{
		audio.PlayOneShot(ClerkClip);	
	}
	
	public void playCookClip()
	{
		audio.PlayOneShot(CookClip);	
	}
	
	public void playGeezerClip()
	{
		audio.PlayOneShot(GeezerClip);	
	}
	
	public void playNurseClip()
	{
		audio.PlayOneShot(NurseClip);	
	}
	
	public void playSwimmerClip()
	{
		audio.PlayOneShot(SwimmerClip);	
	}
	
	public void playTaxiDriverClip()
	{
		audio.PlayOneShot(TaxiDriverClip);	
	}
	
	
	/// <summary>
	/// Skill clips, in the same character order as the basic ones.
	/// </summary>
	public void playBoySkillClip()
	{
		audio.PlayOneShot(skillBoyClip);	
	}
	
	public void playCitizenSkillClip()
	{
		audio.PlayOneShot(skillCitizenClip);	
	}
	
	public void playCityManagerSkillClip()
	{
		audio.PlayOneShot(skillCityManagerClip);	
	}
	
	public void playClerkSkillClip()
	{
		audio.PlayOneShot(skillClerkClip);	
	}
	
	public void playCookSkillClip()
	{
		audio.PlayOneShot(skillCookClip);	
	}
	
	public void playGeezerSkillClip()
	{
		audio.PlayOneShot(skillGeezerClip);	
	}
	
	public void playNurseSkillClip()
	{
		audio.PlayOneShot(skillNurseClip);	
	}
	
	public void playSwimmerSkillClip()
	{
		audio.PlayOneShot(skillSwimmerClip);
	}
	
	public void playTaxiDriverSkillClip()
	{
		audio.PlayOneShot(skillTaxiDriverClip);	
	}
	
	
	/// <summary>
	/// Injured clips, in the same character order.
	/// </summary>
	public void playBoyInjuredClip()
	{
		audio.PlayOneShot(injuredBoyClip);	
	}
	
	public void playCitizenInjuredClip()
	{
		audio.PlayOneShot(injuredCitizenClip);	
	}
	
	public void playCityManagerInjuredClip()
	{
		audio.PlayOneShot(injuredCityManagerClip);	
	}
	
	public void playClerkInjuredClip()
	{
		audio.PlayOneShot(injuredClerkClip);	
	}
	
	public void playCookInjuredClip()
	{
		audio.PlayOneShot(injuredCookClip);	
	}
	
	public void playGeezerInjuredClip()
	{
		audio.PlayOneShot(injuredGeezerClip);	
	}
	
	public void playNurseInjuredClip()
	{
		audio.PlayOneShot(injuredNurseClip);	
	}
	
	public void playSwimmerInjuredClip()
	{
		audio.PlayOneShot(injuredSwimmerClip);
	}
	
	public void playTaxiDriverInjuredClip()
	{
		audio.PlayOneShot(injuredTaxiDriverClip);	
	}
	
	
	
	/// <summary>
	/// Die clips, in the same character order.
	/// </summary>
	public void playBoyDieClip()
	{
		audio.PlayOneShot(dieBoyClip);	
	}
	
	public void playCitizenDieClip()
	{
		audio.PlayOneShot(dieCitizenClip);	
	}
	
	public void playCityManagerDieClip()
	{
		audio.PlayOneShot(dieCityManagerClip);	
	}
	
	public void playClerkDieClip()
	{
		audio.PlayOneShot(dieClerkClip);	
	}
	
	public void playCookDieClip()
	{
		audio.PlayOneShot(dieCookClip);	
	}
	
	public void playGeezerDieClip()
	{
		audio.PlayOneShot(dieGeezerClip);	
	}
	
	public void playNurseDieClip()
	{
		audio.PlayOneShot(dieNurseClip);	
	}
	
	public void playSwimmerDieClip()
	{
		audio.PlayOneShot(dieSwimmerClip);
	}
	
	public void playTaxiDriverDieClip()
	{
		audio.PlayOneShot(dieTaxiDriverClip);	
	}
	
}
