/*
 * Keeps the coin balance and the health and mana item counts in PlayerPrefs behind a persistent
 * singleton. Coins are cached in a static field loaded in Awake and written back on every change.
 * Item counts are read from PlayerPrefs on each call.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {
	public static CoinManager Instance;
	public static int coin;
	public static int health;
	public static int mana;
	private int maxItem = 5;

	void Awake()
	{
		if (Instance == null) 
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else if (this != Instance) 
		{
			Destroy(this.gameObject);
		}

		// Seeds each key only when it is absent, so saved values survive restarts.
		if (!PlayerPrefs.HasKey("Coin"))
		{
			PlayerPrefs.SetInt("Coin", 999999936);
		}

		if (!PlayerPrefs.HasKey("numItemHealth"))
		{
			PlayerPrefs.SetInt("numItemHealth", 1);
		}

		if (!PlayerPrefs.HasKey("numItemMana"))
		{
			PlayerPrefs.SetInt("numItemMana", 1);
		}

		coin = PlayerPrefs.GetInt("Coin");
	}


	public void AddCoin(int num)
	{
		coin += num;
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
		UI_Coin.instance.UpdateCoin();
	}

	public void AddRewardCoin(int num)
	{
		coin += num;
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
	}

	public void BuyCharacter(int price)
	{
		// Subtracts the price as given, so the caller must check the balance first.
		coin -= price;
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
	}

	public bool CanBuyHealth()
	{
		// Allows at most maxItem (5) items: a count of 4 allows a purchase, and 5 does not.
		return GetNumItemHealth() < maxItem;
	}

	public bool CanBuyMana()
	{
		return GetNumItemMana() < maxItem;
	}

	public int GetNumItemHealth()
	{
		return PlayerPrefs.GetInt("numItemHealth");
	}

	public void SaveItemHealth(int num)
	{
		PlayerPrefs.SetInt("numItemHealth", num);
		PlayerPrefs.Save();
	}

	public int GetNumItemMana()
	{
		return PlayerPrefs.GetInt("numItemMana");
	}

	public void SaveItemMana(int num)
	{
		PlayerPrefs.SetInt("numItemMana", num);
		PlayerPrefs.Save();
	}

	public void BuyItemHealth()
	{
		SaveItemHealth(GetNumItemHealth() + 1);
	}

	public void BuyItemMana()
	{
		SaveItemMana(GetNumItemMana() + 1);
	}
}
