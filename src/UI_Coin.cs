/*
 * Shows the coin total, set in Start and refreshed afterwards only when other code calls
 * UpdateCoin through the static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Coin : MonoBehaviour {

    public static UI_Coin instance;

    public Text txt_numCoin;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        txt_numCoin.text = CoinManager.coin + "";
	}

    public void UpdateCoin()
    {
        txt_numCoin.text = CoinManager.coin + "";
    }
}
