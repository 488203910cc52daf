/*
 * Plays every game sound effect as a one-shot through this object's AudioSource. Init loads the
 * clips from Resources, subscribes to effect-volume changes and starts the shout throttle, so it
 * must run before any play call. Each public method maps one enum to a clip and logs an error for
 * unknown values. Zombie shouts share a counter that rises per shout and falls by one each second,
 * which caps how many overlap.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour {
	
	/// <summary>
	/// Must be assigned before Init, which subscribes to its effectVolumeChanged delegate.
	/// </summary>
	public VolumeControl vc;
	
	public float volume;
	
	public AudioClip nut_attack;
	public AudioClip banana_attack;
	public AudioClip bear_attack;
	public AudioClip bear_superAttack;
	
	public AudioClip animal_hitted;
	public AudioClip hitted_byCityManager;
	public AudioClip taxi_hitted;
	public AudioClip banana_hit;
	
	public AudioClip bg_wolf;
	
	public AudioClip coin_appear;
	public AudioClip coin;
	public AudioClip getCard;
	public AudioClip useCard;
	public AudioClip iceStorm;
	
	public AudioClip bear_rocketBomb;
	public AudioClip bear_superRocketBomb;
	public AudioClip gorilla;
	public AudioClip zombie_laugh;
	
	public AudioClip cook_knife;
	public AudioClip geezer_boxing01;
	public AudioClip geezer_boxing02;
	public AudioClip zombie_bite;
	
	public AudioClip boy_shout;
	public AudioClip cityManager_shout;
	public AudioClip nurse_shout;
	public AudioClip shout0;
	public AudioClip shout1;
	public AudioClip shout2;
	public AudioClip shout3;
	public AudioClip taxi_motor;
	
	public AudioClip clerk_escape;
	
	public AudioClip clerk_dance;
	public AudioClip nurse_kiss;
	
	public AudioClip swimmer_jump;
	public AudioClip swimmer_dive;
	
	private int zombieShoutCount=0;
	/// <summary>
	/// A shout plays while the counter is at most this value, so up to 11 can start in a burst.
	/// </summary>
	private int maxZombieShoutNum=10; //control how many zombie shout can be heard at the same time
	
	/// <summary>
	/// Clips not loaded here keep whatever value they were given before Init runs.
	/// </summary>
	public void Init()
	{
		// After this, each effect slider move in VolumeControl calls EffectVolumeChanged.
		vc.effectVolumeChanged += new EffectVolumeChanged(EffectVolumeChanged);
		
		// Resources.Load returns null for a missing path, and "as AudioClip" leaves null for a
		// wrong asset type.
		nut_attack = Resources.Load("Sound/Animal/Attack/nut_attack") as AudioClip;
		banana_attack = Resources.Load("Sound/Animal/Attack/banana_attack") as AudioClip;
		
		animal_hitted = Resources.Load("Sound/Animal/Hitted/animal_hitted") as AudioClip;
		
		bg_wolf = Resources.Load("Sound/BGMusic/bg_wolf") as AudioClip;
		
		banana_hit = Resources.Load("Sound/Effect/banana_hit") as AudioClip;
		coin_appear = Resources.Load("Sound/Effect/coin_appear") as AudioClip;
		coin = Resources.Load("Sound/Effect/coin") as AudioClip;
		getCard = Resources.Load("Sound/Effect/getCard") as AudioClip;
		useCard = Resources.Load("Sound/Effect/useCard") as AudioClip;
		iceStorm = Resources.Load("Sound/Effect/iceStorm") as AudioClip;
		bear_rocketBomb = Resources.Load("Sound/Effect/bear_rocketBomb") as AudioClip;
		bear_superRocketBomb = Resources.Load("Sound/Effect/bear_superRocketBomb") as AudioClip;
		gorilla = Resources.Load("Sound/Effect/gorilla") as AudioClip;
		
		cook_knife = Resources.Load("Sound/Zombie/Attack/cook_knife") as AudioClip;
		geezer_boxing01 = Resources.Load("Sound/Zombie/Attack/geezer_boxing01") as AudioClip;
		geezer_boxing02 = Resources.Load("Sound/Zombie/Attack/geezer_boxing02") as AudioClip;
		zombie_bite = Resources.Load("Sound/Zombie/Attack/zombie_bite") as AudioClip;
		
		hitted_byCityManager = Resources.Load("Sound/Zombie/Hitted/hitted_byCityManager") as AudioClip;
		taxi_hitted = Resources.Load("Sound/Zombie/Hitted/taxi_hitted") as AudioClip;
		
		boy_shout = Resources.Load("Sound/Zombie/Shout/boy_shout") as AudioClip;
		cityManager_shout = Resources.Load("Sound/Zombie/Shout/cityManager_shout") as AudioClip;
		nurse_shout = Resources.Load("Sound/Zombie/Shout/nurse_shout") as AudioClip;
		shout0 = Resources.Load("Sound/Zombie/Shout/shout0") as AudioClip;
		shout1 = Resources.Load("Sound/Zombie/Shout/shout1") as AudioClip;
		shout2 = Resources.Load("Sound/Zombie/Shout/shout2") as AudioClip;
		shout3 = Resources.Load("Sound/Zombie/Shout/shout3") as AudioClip;
		taxi_motor = Resources.Load("Sound/Zombie/Shout/taxi_motor") as AudioClip;
		
		clerk_escape = Resources.Load("Sound/Zombie/Skill/clerk_escape") as AudioClip;
		clerk_dance = Resources.Load("Sound/Zombie/Skill/clerk_dance") as AudioClip;
		nurse_kiss = Resources.Load("Sound/Zombie/Skill/nurse_kiss") as AudioClip;
		swimmer_jump = Resources.Load("Sound/Zombie/Skill/swimmer_jump") as AudioClip;
		swimmer_dive = Resources.Load("Sound/Zombie/Skill/swimmer_dive") as AudioClip;
		
		zombie_laugh = Resources.Load("Sound/Zombie/Special/zombie_laugh") as AudioClip;
		
		BeginReduceZombieShoutCount();
	}
	
	/// <summary>
	/// The Bear and BearBomb cases reuse the rocket bomb clips.
	/// </summary>
	public void AnimalAttackSound(AnimalAttackSoundType aast)
	{
		switch(aast)
		{
		case AnimalAttackSoundType.Nut:
			audio.PlayOneShot(nut_attack);
			break;
		case AnimalAttackSoundType.Banana:
			audio.PlayOneShot(banana_attack);
			break;
		case AnimalAttackSoundType.Bear:
			audio.PlayOneShot(bear_rocketBomb);
			break;
		case AnimalAttackSoundType.BearBomb:
			audio.PlayOneShot(bear_superRocketBomb);
			break;
		default:
			Debug.LogError("unknown AnimalAttackSoundType:"+aast);
			break;
		}
	}
	
	/// <summary>
	/// HitByBanana shares its clip with EffectSound's BananaCut.
	/// </summary>
	public void HittedSound(HittedSoundType hst)
	{
		switch (hst)
		{
		case HittedSoundType.AnimalHitted:
			audio.PlayOneShot(animal_hitted);
			break;
		case HittedSoundType.HittedByCityManager:
			audio.PlayOneShot(hitted_byCityManager);
			break;
		case HittedSoundType.TaxiHitted:
			audio.PlayOneShot(taxi_hitted);
			break;
		case HittedSoundType.HitByBanana:
			audio.PlayOneShot(banana_hit);
			break;
		default:
			Debug.LogError("unknown HittedSoundType:"+hst);
			break;
		}
	}
	
	public void EffectSound(EffectSoundType est)
	{
		switch(est)
		{
		case EffectSoundType.BananaCut:
			audio.PlayOneShot(banana_hit);
			break;
		case EffectSoundType.CoinAppear:
			audio.PlayOneShot(coin_appear);
			break;
		case EffectSoundType.Coin:
			audio.PlayOneShot(coin);
			break;
		case EffectSoundType.GetCard:
			audio.PlayOneShot(getCard);
			break;
		case EffectSoundType.IceStorm:
			audio.PlayOneShot(iceStorm);
			break;
		case EffectSoundType.ZombieLaugh:
			audio.PlayOneShot(zombie_laugh);
			break;
		case EffectSoundType.BearRocketBomb:
			audio.PlayOneShot(bear_rocketBomb);
			break;
		case EffectSoundType.BearSuperRocketBomb:
			audio.PlayOneShot(bear_superRocketBomb);
			break;
		case EffectSoundType.UseCard:
			audio.PlayOneShot(useCard);
			break;
		case EffectSoundType.Gorilla:
			audio.PlayOneShot(gorilla);
			break;
		default:
			Debug.LogError("unknown EffectSoundType:"+est);
			break;
		}
	}
	
	/// <summary>
	/// Perks calls the Bite case when a zombie begins biting.
	/// </summary>
	public void ZombieAttackSound(ZombieAttackSoundType zat)
	{
		switch(zat)
		{
		case ZombieAttackSoundType.CookKnife:
			audio.PlayOneShot(cook_knife);
			break;
		case ZombieAttackSoundType.GeezerBoxing01:
			audio.PlayOneShot(geezer_boxing01);
			break;
		case ZombieAttackSoundType.GeezerBoxing02:
			audio.PlayOneShot(geezer_boxing02);
			break;
		case ZombieAttackSoundType.Bite:
			audio.PlayOneShot(zombie_bite);
			break;
		default:
			Debug.LogError("unknown ZombieAttackSoundType:"+zat);
			break;
		}
	}
	
	/// <summary>
	/// Example: with the counter at 10 a shout plays and it becomes 11; the next call returns early
	/// until the once-per-second decrement brings it back to 10.
	/// </summary>
	public void ZombieShout(ZombieShoutSoundType zst)
	{
		if(zombieShoutCount>maxZombieShoutNum)
		{
			//don't play
			return;
		}
		
		switch(zst)
		{
		case ZombieShoutSoundType.BoyShout:
			audio.PlayOneShot(boy_shout);
			break;
		case ZombieShoutSoundType.CityManagerShout:
			audio.PlayOneShot(cityManager_shout);
			break;
		case ZombieShoutSoundType.NurseShout:
			audio.PlayOneShot(nurse_shout);
			break;
		case ZombieShoutSoundType.Shout0:
			audio.PlayOneShot(shout0);
			break;
		case ZombieShoutSoundType.Shout1:
			audio.PlayOneShot(shout1);
			break;
		case ZombieShoutSoundType.Shout2:
			audio.PlayOneShot(shout2);
			break;
		case ZombieShoutSoundType.Shout3:
			audio.PlayOneShot(shout3);
			break;
		case ZombieShoutSoundType.TaxiMotor:
			audio.PlayOneShot(taxi_motor);
			break;
		default:
			Debug.LogError("unknown ZombieShoutSoundType:"+zst);
			break;
		}
		// Runs for every call that passed the check, including one that hit the default case.
		zombieShoutCount++;
	}
	
	/// <summary>
	/// ClerkDance plays nothing and logs nothing.
	/// </summary>
	public void ZombieSkill(ZombieSkillSoundType zsst)
	{
		switch(zsst)
		{
		case ZombieSkillSoundType.ClerkEscape:
			audio.PlayOneShot(clerk_escape);
			break;
		case ZombieSkillSoundType.ClerkDance:
			break;
		case ZombieSkillSoundType.NurseKiss:
			audio.PlayOneShot(nurse_kiss);
			break;
		case ZombieSkillSoundType.SwimmerJump:
			audio.PlayOneShot(swimmer_jump);
			break;
		case ZombieSkillSoundType.SwimmerDive:
			audio.PlayOneShot(swimmer_dive);
			break;
		default:
			Debug.LogError("unknown ZombieSkillSoundType:"+zsst);
			break;
		}
	}
	
	/// <summary>
	/// AudioSource.volume scales the one-shots this object plays.
	/// </summary>
	public void EffectVolumeChanged(float v)
	{
		volume = v;
		audio.volume=volume;
	}
	
	private void BeginReduceZombieShoutCount()
	{
		// First decrement one second after Init, then one every second.
		InvokeRepeating("ReduceZombieShout",1.0f,1.0f);
	}
	
	private void ReduceZombieShout()
	{
		// The guard keeps the counter from going below zero.
		if(zombieShoutCount>0)
		{
			zombieShoutCount--;
		}
	}
	
}
