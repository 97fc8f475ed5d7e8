using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Polls the coin count every frame, so it needs no update calls.
/// </summary>
public class CoinScript : MonoBehaviour {

    public Text numCoin;

	// Use this for initialization
	void Start () {
        numCoin.text = CoinManager.coin + "";
	}
	
	// Update is called once per frame
	void Update () {
        numCoin.text = CoinManager.coin + "";
    }
}
