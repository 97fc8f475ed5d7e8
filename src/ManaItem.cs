using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the mana item stock on the player object, in the same way as HealthItem. The count is
/// loaded from and saved to CoinManager, and the text tagged ManaButton shows it. UseItem only
/// spends a unit and shows the effect; the caller refreshes the skills after checking CanUseMana.
/// </summary>
public class ManaItem : Item {

    private Text txt_numMana;
    public static ManaItem Instance;

    public GameObject effect;
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        currentNum = CoinManager.Instance.GetNumItemMana();
        txt_numMana = GameObject.FindGameObjectWithTag("ManaButton").GetComponent<Text>();
        txt_numMana.text = currentNum + "";
    }

    public override void AddItem()
    {
        currentNum++;
        // Capped in the same way as HealthItem.
        if (currentNum >= MAX_NUM)
        {
            currentNum = MAX_NUM;
        }
        SaveData(currentNum);
        SetTxtNumMana(currentNum);
    }

    public override void UseItem()
    {
        // Unlike the health item, the only condition is a positive count.
        if (currentNum > 0)
        {
            SoundManager.Instance.MakeHealSound();
            currentNum --;
            SaveData(currentNum);
            SetTxtNumMana(currentNum);
            effect.SetActive(true);
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
    }

    /// <summary>
    /// Lets callers check the stock before UseItem, because UseItem does not report whether it
    /// spent anything.
    /// </summary>
    public bool CanUseMana()
    {
        if (currentNum > 0)
        {
            return true;
        }
        return false;
    }

    public override void SaveData(int num)
    {
        CoinManager.Instance.SaveItemMana(num);
    }

    

    public void SetTxtNumMana(int mana)
    {
        txt_numMana.text = mana + "";
    }

}
