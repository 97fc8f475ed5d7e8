/*
 * Holds the health potion stock on the player object. Start loads the count from CoinManager and
 * finds the UI text tagged HealthButton. AddItem and UseItem change the count, save it back
 * through CoinManager and refresh that text. Using a potion heals only when one is left and the
 * player is below max health.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthItem : Item {

    private PlayerController playerController;

    private Text txt_numHealth;
    public GameObject effect;
    public static HealthItem instance;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        currentNum = CoinManager.Instance.GetNumItemHealth();
        playerController = GetComponent<PlayerController>();

        txt_numHealth = GameObject.FindGameObjectWithTag("HealthButton").GetComponent<Text>();
        txt_numHealth.text = currentNum + "";
	}
	
	public override void AddItem()
    {
        currentNum ++;
        // With MAX_NUM 5, a count of 5 becomes 6 and is capped back to 5, so extra pickups are
        // lost.
        if (currentNum >= MAX_NUM)
        {
            currentNum = MAX_NUM;
        }
        SaveData(currentNum);
        SetTxtNumHealth(currentNum);
    }

    public override void UseItem()
    {
        // At full health the potion is kept and only the click sound plays.
        if (currentNum > 0 && playerController.currentHealth < playerController.maxHealth)
        {
            SoundManager.Instance.MakeHealSound();
            effect.SetActive(true);
            currentNum --;
            playerController.IncreaseHealth();
            SaveData(currentNum);
            SetTxtNumHealth(currentNum);
        }
        else 
        {
            SoundManager.Instance.MakeClickSound();
        }
    }

    public override void SaveData(int num)
    {
        CoinManager.Instance.SaveItemHealth(num);
    }
    
    public void SetTxtNumHealth(int health)
    {
        txt_numHealth.text = health + "";
    }
}
