/*
 * Switches panels on the menu screen. Escape toggles an exit-confirmation panel, and opening the
 * shop hides the main panel and stops Escape from opening the exit panel until the shop closes.
 */
using UnityEngine;

public class MenuControler : MonoBehaviour {

    public static MenuControler instance;

    public GameObject selectCharPanel;
    public GameObject mainPanel;
    public GameObject exitPanel;
    public GameObject shopPanel;
    
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Tracks the exit panel so that Escape alternates between showing and hiding it.
    /// </summary>
    private bool isExitPanelAppear = false;

    /// <summary>
    /// Blocks only the opening of the exit panel; a panel already shown can still be closed with
    /// Escape while the shop is open.
    /// </summary>
    private bool canExit = true;
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isExitPanelAppear)
            {
                if (canExit)
                {
                    SoundManager.Instance.MakeClickSound();
                    exitPanel.SetActive(true);
                    isExitPanelAppear = true;
                }
            }
            else
            {
                exitPanel.SetActive(false);
                isExitPanelAppear = false;
                SoundManager.Instance.MakeClickSound();
            }
        }
	}

    public void OpenShop()
    {
        shopPanel.SetActive(true);
        mainPanel.SetActive(false);
        canExit = false;

        SoundManager.Instance.MakeClickSound();
    }

    public void CloseShop()
    {
        shopPanel.SetActive(false);
        mainPanel.SetActive(true);
        canExit = true;

        SoundManager.Instance.MakeClickSound();
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void CancelQuit()
    {
        exitPanel.SetActive(false);
        isExitPanelAppear = false;

        SoundManager.Instance.MakeClickSound();
    }
    

}
