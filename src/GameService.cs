/*
 * Keeps one persistent instance that wraps the UM_GameServiceManager leaderboard connection. Awake
 * keeps the first instance across scene loads, destroys later copies, starts a connection, and
 * submits the stored best score whenever a player connects. ManualConnect first tests internet
 * access with an HTTP fetch on a worker task. It then connects and opens the leaderboard, or shows
 * the menu's network popup when the fetch fails.
 */
using UnityEngine;
using System;
using System.Net;
using System.Xml.Schema;
using System.IO;
using System.Collections;
using System.Threading.Tasks;
public class GameService : BaseIOSFeaturePreview 
{
	/// <summary>
	/// The Game Service instance
	/// </summary>
    public static GameService Instance;
	public int hiScore = 100;
    private string leaderBoardId = "Anime War LeaderBoard";
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

			UM_GameServiceManager.instance.Connect();
			// The handlers are added after Connect starts, so the check below covers a session
			// that is already CONNECTED at this point and still submits the score.
			UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
			UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
			if(UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				OnPlayerConnected();
			}
        } 

        else if(this != Instance) 
        {
            Destroy(gameObject);
        }
    }

	public void ManualConnect()
    {
        StartCoroutine(ConnectIfReachable());
    }

    /// <summary>
    /// The check runs off the main thread, so a slow or unreachable network doesn't freeze the game.
    /// </summary>
    IEnumerator ConnectIfReachable()
    {
        Task<bool> check = Task.Run(() => CheckConnection());
        // Polls once per frame until the worker task finishes; reading Result before then would
        // block the main thread.
        while (!check.IsCompleted)
        {
            yield return null;
        }
        if (check.Result)
        {
            // The score is submitted once the connection completes, in OnPlayerConnected.
            UM_GameServiceManager.instance.Connect();
            Instance.ShowLeaderBoard();
        }
        else
        {
            Debug.Log("Ko co mang");
            // MenuScreenScript.instance stays null until a MenuScreenScript has run Start, so the
            // popup is shown only when one has.
            if (MenuScreenScript.instance != null)
            {
                MenuScreenScript.instance.ShowStateNetworkPopup();
            }
         
        }
    }

	public bool HasConnected()
	{
		if(UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
			return true;
		}
		return false;
	}

	public void ShowLeaderBoard(){
        UM_GameServiceManager.instance.ShowLeaderBoardUI(leaderBoardId);
	}

	public void SubmitScore(){
		if(HasConnected()) {
            UM_GameServiceManager.instance.SubmitScore(leaderBoardId, DataManager.Instance.GetHiScore());
        }
	}

	void OnPlayerConnected() {
		SubmitScore();
	}

	void OnPlayerDisconnected() {
	}

    /// <summary>
    /// Any non-empty text counts as reachable; only the empty string returned on failure gives
    /// false.
    /// </summary>
    public bool CheckConnection()
    {
        string htmlText = GetHtmlFromUri("http://google.com");
        if (htmlText == "")
        {
            return false;
        }
        else if (!htmlText.Contains("schema.org/WebPage"))
        {
            return true;
        }
        else
        {
            return true;
        }
    }

    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // Only status codes from 200 to 298 are read; any other code leaves html empty.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        sr.Read(cs, 0, cs.Length);
                        // All 80 slots are appended even if Read returned fewer characters, so a
                        // successful read always gives an 80-character string padded with '\0'.
                        foreach (char ch in cs)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            // Any exception, such as no network or an error status thrown by GetResponse, returns
            // the empty string.
            return "";
        }
        return html;
    }


}
