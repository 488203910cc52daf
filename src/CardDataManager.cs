/*
 * Card unlock state is held in static fields shared by every caller: two '0'/'1' strings saved in
 * PlayerPrefs, one for normal cards and one for fight cards. Each string is indexed by a card's
 * trailing digit. Init reads the strings, counts unlocked normal cards and creates the drop stack;
 * it must run before UnlockCard or GetDropCardItem, which use that stack. UnlockCard sets a
 * character, saves both strings and pushes the card so the next drop returns it. When the stack is
 * empty, GetDropCardItem rolls a random index and drops a card only if that index is unlocked.
 */
using UnityEngine;
using System.Collections;

public class CardDataManager : MonoBehaviour {

	public static string normalCard = "000000000";
	public static string fightCard = "00000000";
	/// <summary>
	/// Cards unlocked by UnlockCard wait here to be handed out by GetDropCardItem, most recent
	/// first.
	/// </summary>
	static Stack dropCardStack;
	public static int unlockedCardNum = 0;
	public static int totalCardNum = 10;
	// Use this for initialization
	public static void Init()
	{
		GetCardsData();
		dropCardStack = new Stack();
	}

	public static void initCardStack()
	{
		dropCardStack = new Stack();
	}

	public static void UnlockAllCards()
	{
		normalCard = "111111111";
		unlockedCardNum = totalCardNum;
		dropCardStack = new Stack();
	}

	static void GetCardsData()
	{
		normalCard = PlayerPrefs.GetString("normalCard", "000000000") ;
		fightCard = PlayerPrefs.GetString("fightCard", "00000000");
		// Adds the count of "1" characters in normalCard to unlockedCardNum. Fight cards are not
		// counted here.
		for( int i = 0; i < normalCard.Length; i ++)
		{
			if(HelpClass.GetBitNumber(normalCard, i) == "1")
			{
				unlockedCardNum ++;
			}
		}
	}

	public static void SaveCardsStage()
	{
		PlayerPrefs.SetString("normalCard", normalCard);
		PlayerPrefs.SetString("fightCard", fightCard);
	}

	/// <summary>
	/// Names starting with "c" are normal cards, others fight cards; the index is the last
	/// character only, and must be 0 to 8 for normal cards and 0 to 7 for fight cards.
	/// </summary>
	public static void UnlockCard(string cardSpritename)
	{
		bool isNormal = (CardDataManager.GetBitNumber(cardSpritename, 0) == "c")?true:false;
		// Only the last character is parsed, so the index cannot go above 9.
		int cardindex = int.Parse(CardDataManager.GetBitNumber(cardSpritename, cardSpritename.Length - 1));
		if(isNormal)
		{
			HelpClass.SetBitNumber(ref normalCard, cardindex, true);
		}
		else
		{
			HelpClass.SetBitNumber(ref fightCard, cardindex,true);
		}
		// Raised for normal and fight unlocks alike.
		unlockedCardNum ++;
		dropCardStack.Push(cardSpritename);
		CardDataManager.SaveCardsStage();
	}

	public static int GetCardsUnlockState(string cardId)
	{
		int result = 0;
		int cardindex = int.Parse(CardDataManager.GetBitNumber(cardId, cardId.Length - 1));
		bool isNormal = (CardDataManager.GetBitNumber(cardId, 0) == "c")?true:false;
		if(isNormal)
		{
			result = ((CardDataManager.GetBitNumber(normalCard, cardindex) == "0")?0:1);
		}
		else
		{
			result = ((CardDataManager.GetBitNumber(fightCard, cardindex) == "0")?0:1);
		}
		return result;
	}

	public static string GetDropCardItem(bool isInSingleMode)
	{
		string dropItemId = null;
		// A pending unlock is returned before any random roll.
		if(dropCardStack.Count != 0)
		{
			dropItemId = (string)dropCardStack.Pop();
		}
		else
		{
			// For example, 4 unlocked cards give 26 × 4 = 104 possible rolls in [0, 104). Only
			// indices 0-8 whose character is "1" drop, so 4 of 104 rolls give a card and the rest
			// return null.
			int mapDropPercent = 30 - unlockedCardNum;
			int totalPerNum = mapDropPercent * Mathf.Max(unlockedCardNum,1);
			int randomNumber = UnityEngine.Random.Range(0, totalPerNum);
			if(isInSingleMode)
			{
				if(randomNumber < normalCard.Length && CardDataManager.GetBitNumber(normalCard, randomNumber) == "1")
				{
					// The "card_" prefix starts with "c" and ends with the index digit, which is
					// what UnlockCard and GetCardsUnlockState expect.
					dropItemId = "card_" + randomNumber;
				}
			}
			else
			{
				if(randomNumber < fightCard.Length && CardDataManager.GetBitNumber(fightCard, randomNumber) == "1")
				{
					dropItemId = "fight_" + randomNumber;
				}
			}
		}
		return dropItemId;
	}

	public static string GetBitNumber(string target, int index)
	{
		if(index >= target.Length)
		{
			Debug.LogError("超出范围");
		}
		return target.Substring(index, 1);
	}

	/// <summary>
	/// Rebuilds the string around index. For example, "000" at index 1 becomes "010", or "0"
	/// replaces the character when unlock is false.
	/// </summary>
	public static void SetBitNumber(ref string target, int index, bool unlock = true)
	{
		if(unlock)
		{
			target = target.Substring(0, index) + "1" + target.Substring(index + 1);
		}
		else
		{
			target = target.Substring(0, index) + "0" + target.Substring(index + 1);
		}
	}


}
