/*
 * Rolls one random number per death and grants at most one reward: a health item, a mana item or
 * coins, each with its effect and sound.
 */
using UnityEngine;

public class ItemDrop : MonoBehaviour {

    public float percentLife, percentMana, percentCoin;
    public int coinValue;
    public int lifeValue = 1;
    public int manaValue = 1;
    public void DropItem()
    {
        float n = Random.value;
        // The percents work as cumulative thresholds. With percentLife 0.1, percentMana 0.2 and
        // percentCoin 0.5, a roll of 0.15 gives mana and 0.6 gives nothing.
        if (n <= percentLife)
        {
            SpecialEffectsHelper.Instance.GenHealth(transform.position);
            HealthItem.instance.AddItem();
            SoundManager.Instance.MakeHealSound();
        }
        else if (percentLife < n && n <= percentMana)
        {
            SpecialEffectsHelper.Instance.GenMana(transform.position);
            ManaItem.Instance.AddItem();
            SoundManager.Instance.MakeHealSound();
        }
        else if (percentMana < n && n <= percentCoin)
        {
            SpecialEffectsHelper.Instance.GenCoin(transform.position);
            SoundManager.Instance.MakeCoinSound();
            CoinManager.Instance.AddCoin(coinValue);
        }
        
    }
}
