using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cap check comes before the coin check, and the coins are taken off before the item is added.
/// </summary>
public class ShopScript : MonoBehaviour {

    public int healthPrice = 100;
    public int manaPrice = 100;
    
    // Use this for initialization
    void Start () {
	
	}

    public void BuyHealth()
    {
        int numCoin = CoinManager.coin;
        if (!CoinManager.Instance.CanBuyHealth() || numCoin < healthPrice)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        SoundManager.Instance.MakeHealSound();
        // A negative reward is used to spend coins.
        CoinManager.Instance.AddRewardCoin(-healthPrice);
        CoinManager.Instance.BuyItemHealth();
    }

    public void BuyMana()
    {
        int numCoin = CoinManager.coin;
        if (!CoinManager.Instance.CanBuyMana() || numCoin < manaPrice)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        SoundManager.Instance.MakeHealSound();
        CoinManager.Instance.AddRewardCoin(-manaPrice);
        CoinManager.Instance.BuyItemMana();
    }


}
