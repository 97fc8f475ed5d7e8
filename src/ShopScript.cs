/*
 * Provides the shop buttons that trade coins for health or mana items.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour {

    public int healthPrice = 100;
    public int manaPrice = 100;
    
    // Use this for initialization
    void Start () {
	
	}

    public void BuyHealth()
    {
        // A purchase needs room for another item and enough coins; otherwise only the click sound
        // plays and nothing changes.
        if (!CoinManager.Instance.CanBuyHealth() || CoinManager.coin < healthPrice)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        SoundManager.Instance.MakeHealSound();
        // Coins are taken by adding a negative amount: with 150 coins and a price of 100, 50
        // remain.
        CoinManager.Instance.AddRewardCoin(-healthPrice);
        CoinManager.Instance.BuyItemHealth();
    }

    public void BuyMana()
    {
        if (!CoinManager.Instance.CanBuyMana() || CoinManager.coin < manaPrice)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        SoundManager.Instance.MakeHealSound();
        CoinManager.Instance.AddRewardCoin(-manaPrice);
        CoinManager.Instance.BuyItemMana();
    }


}
