/*
 * Keeps a seven-day reward cycle in PlayerPrefs: the last claim date as separate day, month and
 * year keys, a claim-open flag "dailyReward", and the next cycle day "currentDayReward". Awake
 * fills in missing keys, reopens the claim when the stored date is earlier than today, and enables
 * the button for the current cycle day. A claim pays the coins for that day, advances the cycle,
 * clears the flag and stores today's date, so the flag reopens only on a later calendar day.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DailyRewardController : MonoBehaviour {
    public static DailyRewardController instance;

    public int currentDayReward;
    public Text receiveCoinText;

    public GameObject receivePanel;
    public GameObject scrollRewardPanel;

    public Button[] dayButtons;

    private int maxDayReward = 7;
    void Awake()
    {
        instance = this;
        if (!PlayerPrefs.HasKey("dailyReward"))
        {
            PlayerPrefs.SetInt("dailyReward", 1);
        }
        if (!PlayerPrefs.HasKey("day"))
        {
            PlayerPrefs.SetInt("day", 1);
        }
        if (!PlayerPrefs.HasKey("month"))
        {
            PlayerPrefs.SetInt("month", 1);
        }
        if (!PlayerPrefs.HasKey("year"))
        {
            // The default year 1990 puts the stored date before any real date, so the first launch
            // always passes CheckDailyReward.
            PlayerPrefs.SetInt("year", 1990);
        }
        if (!PlayerPrefs.HasKey("currentDayReward"))
        {
            PlayerPrefs.SetInt("currentDayReward", 1);
        }

        currentDayReward = PlayerPrefs.GetInt("currentDayReward");

        if (CheckDailyReward())
        {
            SetDailyReward();
        }

        SetUpDayButtons();
    }

    public void UpdateTime()
    {
        SetTime(DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
    }

    public bool CanGetReward()
    {
        int dailyReward = PlayerPrefs.GetInt("dailyReward");
        if (dailyReward == 0)
        {
            return false;
        }
        return true;
    }
    
    public void GetDailyReward()
    {
        CoinManager.Instance.AddRewardCoin(GetDailyRewardCoin(currentDayReward));
        // Wraps around within 1..7: day 3 becomes 3 % 7 + 1 = 4, and day 7 becomes 7 % 7 + 1 = 1.
        currentDayReward = currentDayReward % maxDayReward + 1;
        PlayerPrefs.SetInt("currentDayReward", currentDayReward);
        PlayerPrefs.SetInt("dailyReward", 0);
        PlayerPrefs.Save();
        UpdateTime();
    }

    /// <summary>
    /// Compares year, then month, then day, and returns true only when the stored date is strictly
    /// earlier than today. An equal or later stored date gives false, so setting the clock back
    /// does not reopen the claim.
    /// </summary>
    public bool CheckDailyReward(){
        int yearNow = DateTime.Now.Year;
        int monthNow = DateTime.Now.Month;
        int dayNow = DateTime.Now.Day;

        if (GetYear() < yearNow)
        {
            return true;
        }
        else if (GetYear() == yearNow)
        {
            if (GetMonth() < monthNow)
            {
                return true;
            }
            else if (GetMonth() == monthNow)
            {
                if (GetDay() < dayNow)
                {
                    return true;
                }
            }
        }

        return false;
    }
    
    public void SetDailyReward()
    {
        PlayerPrefs.SetInt("dailyReward", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Any day outside 1..7 pays 0 coins.
    /// </summary>
    public int GetDailyRewardCoin(int day)
    {
        switch (day)
        {
            case 1: 
                return 100;
            case 2:
                return 200;
            case 3:
                return 500;
            case 4:
                return 700;
            case 5:
                return 1000;
            case 6:
                return 1500;
            case 7:
                return 2000;
            default:
                return 0;
        }
    }

    public int GetDay()
    {
        return PlayerPrefs.GetInt("day");
    }

    public void SetDay(int day)
    {
        PlayerPrefs.SetInt("day", day);
        PlayerPrefs.Save();
    }

    public void SetTime(int day, int month, int year)
    {
        SetDay(day);
        SetMonth(month);
        SetYear(year);
    }

    public int GetMonth()
    {
        return PlayerPrefs.GetInt("month");
    }

    public void SetMonth(int month)
    {
        PlayerPrefs.SetInt("month", month);
        PlayerPrefs.Save();
    }

    public int GetYear()
    {
        return PlayerPrefs.GetInt("year");
    }

    public void SetYear(int year)
    {
        PlayerPrefs.SetInt("year", year);
        PlayerPrefs.Save();
    }

    public void ButtonRewardClick(int numDay)
    {
        SoundManager.Instance.MakeUnlockSound();
        // The amount is read before GetDailyReward advances currentDayReward, so the text shows
        // the coins actually paid for this day.
        int earn = GetDailyRewardCoin(currentDayReward);
        receiveCoinText.text = "You've got " + earn + " coins";
        GetDailyReward();
        receivePanel.SetActive(true);
        scrollRewardPanel.SetActive(false);
    }

    void SetUpDayButtons()
    {
        // The index is currentDayReward - 1, so dayButtons needs at least seven entries; only the
        // current day's button is switched on here.
        dayButtons[currentDayReward - 1].interactable = true;
        dayButtons[currentDayReward - 1].GetComponent<Animator>().enabled = true;
    }
}
