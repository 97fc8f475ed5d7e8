using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Character picker that cycles through a fixed set of characters, shows each one's sprite, and
/// sells locked ones for coins, with ownership stored in PlayerPrefs.
/// </summary>
public class CharacterSystem : MonoBehaviour {

    public int maxId;
    public Sprite[] sprites;
    public Image characterImage;

    public Text unlockBtnText;
    public Button unlockButton;

    /// <summary>
    /// Static selection index shared by all instances, used as the index into sprites and
    /// charsColor and as the PlayerPrefs key; valid range is 0 to maxId.
    /// </summary>
    public static int currentId = 0;

    #region Singlton:CharacterSystem

    public static CharacterSystem instance;
    public Color[] charsColor;
    Color white;
    void Awake()
    {
        instance = this;
    }
    #endregion

    void Start()
    {
        // Restores the saved selection, so the sprites array must have an entry at that index
        // before it is read.
        currentId = DataScript.Instance.GetCurrentId();

        characterImage.sprite = sprites[currentId];
        InitCharData();
        UpdateUnlockButtonText();
        white = new Color(255, 255, 255, 255);
    }

    public void Next()
    {
        SoundManager.Instance.MakeClickSound();
        currentId++;
        // Wraps forward, so with maxId 14, pressing Next on 14 returns to 0.
        if(currentId > maxId)
        {
            currentId = 0;
        }
        characterImage.sprite = sprites[currentId];

        UpdateUnlockButtonText();
    }

    public void Previous()
    {
        SoundManager.Instance.MakeClickSound();
        currentId--;
        // Wraps backward, so pressing Previous on 0 jumps to maxId.
        if (currentId < 0)
        {
            currentId = maxId;
        }
        characterImage.sprite = sprites[currentId];
        UpdateUnlockButtonText();
    }

    public void UpdateUnlockButtonText()
    {
        // Owned characters show their name, get their tint colour and disable the button; locked
        // ones show their price and keep the button clickable.
        if(HasUnlock(currentId))
        {
            unlockBtnText.text = GetCharName(currentId);
            unlockButton.interactable = false;
            characterImage.color = charsColor[currentId];
        }
        else
        {
            characterImage.color = white;
            unlockBtnText.text = GetPriceOfChar(currentId) + "";
            unlockButton.interactable = true;
        }
    }

    public bool HasUnlock(int id)
    {
        // Id 0 counts as owned without any stored key, which is why InitCharData seeds nothing for
        // it.
        if(id == 0)
        {
            return true;
        }
        // The key is the id written as decimal text, so id 3 reads key "3". A stored value of 1
        // means bought; a missing key reads as 0, which counts as locked.
        string key = id + "";
        if (PlayerPrefs.GetInt(key) == 1)
            return true;

        return false;
    }
    public int GetPriceOfChar(int id)
    {
        // Ids with no case here, such as 12, fall through to 5000.
        switch (id)
        {
            case 0: return 0;
            case 1: return 1500;
            case 2: return 3000;
            case 3: return 5000;
            case 4: return 5000;
            case 5: return 5000;
            case 6: return 5000;
            case 7: return 5000;
            case 8: return 5000;
            case 9: return 5000;
            case 10: return 5000;
            case 11: return 5000;         
        }
        return 5000;
    }

    public string GetCharName(int id)
    {
        // Ids with no case here, such as 15, fall through to "Hero".
        switch(id)
        {
            case 0: return "Ichigo";
            case 1: return "Renji";
            case 2: return "Vegeta";
            case 3: return "Goku";
            case 4: return "Neji";
            case 5: return "Itachi";
            case 6: return "Zoro";
            case 7: return "Deidara";
            case 8: return "Picollo";
            case 9: return "Buu";
            case 10: return "Sasuke";
            case 11: return "Shiusi";
            case 12: return "Trunks";
            case 13: return "Semi Cell";
            case 14: return "Hitsuyaga";
                
        }
        return "Hero";
    }
	public bool CanPlay()
	{
		if(HasUnlock(currentId))
		{
	    	return true;
		}

		return false;
	}

    public void InitCharData()
    {
        // Writes 0 only for keys that are absent, so running this on every Start keeps earlier
        // purchases.
        if (!PlayerPrefs.HasKey("1"))
            PlayerPrefs.SetInt("1", 0);
        if (!PlayerPrefs.HasKey("2"))
            PlayerPrefs.SetInt("2", 0);
        if (!PlayerPrefs.HasKey("3"))
            PlayerPrefs.SetInt("3", 0);
        if (!PlayerPrefs.HasKey("4"))
            PlayerPrefs.SetInt("4", 0);
        if (!PlayerPrefs.HasKey("5"))
            PlayerPrefs.SetInt("5", 0);
        if (!PlayerPrefs.HasKey("6"))
            PlayerPrefs.SetInt("6", 0);
        if (!PlayerPrefs.HasKey("7"))
            PlayerPrefs.SetInt("7", 0);
        if (!PlayerPrefs.HasKey("8"))
            PlayerPrefs.SetInt("8", 0);
        if (!PlayerPrefs.HasKey("9"))
            PlayerPrefs.SetInt("9", 0);
        if (!PlayerPrefs.HasKey("10"))
            PlayerPrefs.SetInt("10", 0);
        if (!PlayerPrefs.HasKey("11"))
            PlayerPrefs.SetInt("11", 0);
        if (!PlayerPrefs.HasKey("12"))
            PlayerPrefs.SetInt("12", 0);
        if (!PlayerPrefs.HasKey("13"))
            PlayerPrefs.SetInt("13", 0);
        if (!PlayerPrefs.HasKey("14"))
            PlayerPrefs.SetInt("14", 0);
        PlayerPrefs.Save();
    }
    public void Unlock()
    {
        string key = currentId + "";
        // Compares the static coin balance with the price. The ownership flag is saved before
        // BuyCharacter deducts the coins, and the refresh afterwards then shows the name and
        // disables the button.
        if (CoinManager.coin >= GetPriceOfChar(currentId))
        {
            PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.Save();
            CoinManager.Instance.BuyCharacter(GetPriceOfChar(currentId));
            SoundManager.Instance.MakeUnlockSound();
            UpdateUnlockButtonText();
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
            Debug.Log("Ko du coin");
        }
    }
}
