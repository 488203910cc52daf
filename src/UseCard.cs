/*
 * Applies the effect of the card held in changeCard when a dragged card is played. It first
 * records the use with achievement, plays a sound and advances the tutorial. The first use while
 * TutorialFlagForThree is set spawns five humans and finishes step 3; other uses finish step 2.
 * The effect then depends on playerType. The two switches mirror each other: wherever player one
 * calls a Player1 or Player2 method, player two calls the other one.
 */
using UnityEngine;

public class UseCard : MonoBehaviour {
	public PlayerType playerType;
	public CardManager cardManager;
	public ChangeCard changeCard;
	public ZombieManager zombieManager;
	public HumanManager humanManager;
	public Achievement achievement;
	public SoundManager soundManager;
	public TutorialManager tutorialManager;
    public enum  PlayerType
    {
		pleyer1,
		player2
	}
	
	//使用卡片
	public void useCards()
	{
		achievement.UsedCards(changeCard.cardTypes);
        soundManager.EffectSound(EffectSoundType.UseCard);  
        // The flag is cleared before spawning, so the five-human burst happens once for each time
        // the flag is set.
        if(TutorialManager.TutorialFlagForThree)
        {
            TutorialManager.TutorialFlagForThree = false;
            humanManager.SpawnHuman();
            humanManager.SpawnHuman();
            humanManager.SpawnHuman();
            humanManager.SpawnHuman();
            humanManager.SpawnHuman();
            tutorialManager.FinishTutorial(3);
        }
        else
        {
            tutorialManager.FinishTutorial(2);
        }
		// Any card type not listed in a switch does nothing.
		if(playerType == PlayerType.pleyer1)
        {
			switch (changeCard.cardTypes) {
			  case CardType.emergencyRescue: 
				Debug.Log("rescue all people");	
				if(TutorialManager.TutorialFlag)
				{
				    // In the tutorial the rescue waits 2 seconds. Invoke finds the method by its
				    // name string, so renaming CallHumanManagerRescuePeople stops this call.
				    Invoke("CallHumanManagerRescuePeople", 2f);
				}
				else
				{
					humanManager.RescueAllHumans();
				}
				break;
			  case CardType.escapePlayer: 
					humanManager.HugeAmountOfHuman(5);  
				break;
			  case CardType.slowDown:
					zombieManager.SlowAllZombies(0.5f,12f);  
				break;
		      case CardType.iceAndSnow: 
					zombieManager.FrozenZombie(8f);  
                    // Only player one's ice card also plays the ice storm sound.
                    soundManager.EffectSound(EffectSoundType.IceStorm);
				break;
              case CardType.roadblock:
                  // lastHit is still the point where the card was released, so the roadblock goes
                  // where the card was dropped.
                  cardManager.roadblock(UICamera.lastHit.point);
                  break;
              case CardType.zombieWaveAttack:
                  zombieManager.HugeAmountOfZombie(10);
                  break;
              case CardType.doubleReward:
                  cardManager.doDoubleRewardPlayer1();
                  break;
              case CardType.atOneFling:
                  cardManager.doAtOneFlingPlayer1();
                  break;
              case CardType.doubleHit:
                  cardManager.doDoubleHitPlayer1();
                  break;
              case CardType.unbearableWeight:
                  cardManager.doUnbearableWeightPlayer2();
                  break;
              case CardType.breakThrough:
                  // breakThrough and changeover get true here and false in the player-two branch.
                  cardManager.breakThrough(playerType == PlayerType.pleyer1);
                  break;
              case CardType.changeover:
                  cardManager.changeover(playerType == PlayerType.pleyer1);
                  break;
              case CardType.freeze:
                  // freeze gets 2 here and 1 in the player-two branch, the same mirroring as the
                  // Player1/Player2 methods.
                  cardManager.freeze(2);
                  break;
              case CardType.bulletTime:
                  cardManager.doBulletTimePlayer2();
                  break;
              case CardType.camouflage:
                  cardManager.doCamouflagePlayer2();
                  break;
              case CardType.vertigo:
                  cardManager.doVertigoPlayer2();
                  break;
              case CardType.beDazzled:
                  cardManager.doBeDazzledPlayer2();
                  break;
			}
		}
        else
        {
			switch (changeCard.cardTypes) {
		      case CardType.emergencyRescue: 
					// Player two's rescue runs at once, even during the tutorial.
					humanManager.RescueAllHumans();  
				break;
			  case CardType.escapePlayer: 
					humanManager.HugeAmountOfHuman(5);  
				break;
			  case CardType.slowDown:
					zombieManager.SlowAllZombies(0.5f,12f);  
				break;
		      case CardType.iceAndSnow: 
					zombieManager.FrozenZombie(8f);  
				break;
              case CardType.roadblock:
                  cardManager.roadblock(UICamera.lastHit.point);
                  break;
              case CardType.zombieWaveAttack:
                  zombieManager.HugeAmountOfZombie(10);
                  break;
              case CardType.doubleReward:
                  cardManager.doDoubleRewardPlayer2();
                  break;
              case CardType.atOneFling:
                  cardManager.doAtOneFlingPlayer2();
                  break;
              case CardType.doubleHit:
                  cardManager.doDoubleHitPlayer2();
                  break;
              case CardType.unbearableWeight:
                  cardManager.doUnbearableWeightPlayer1();
                  break;
              case CardType.breakThrough:
                  cardManager.breakThrough(playerType == PlayerType.pleyer1);
                  break;
              case CardType.changeover:
                  cardManager.changeover(playerType == PlayerType.pleyer1);
                  break;
              case CardType.freeze:
                  cardManager.freeze(1);
                  break;
              case CardType.bulletTime:
                  cardManager.doBulletTimePlayer1();
                  break;
              case CardType.camouflage:
                  cardManager.doCamouflagePlayer1();
                  break;
              case CardType.vertigo:
                  cardManager.doVertigoPlayer1();
                  break;
              case CardType.beDazzled:
                  cardManager.doBeDazzledPlayer1();
                  break;
			}
		}
    }

    /// <summary>
    /// This is the target of the delayed Invoke in useCards; nothing else in this class calls it.
    /// </summary>
    private void CallHumanManagerRescuePeople()
    {
		Debug.Log("test rescue people");
        humanManager.RescueAllHumans();
    }

	void init(){
	}
	
	// Use this for initialization
	void Start () {
		init ();
	}
}
