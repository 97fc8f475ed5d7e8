using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored health item count, read from CoinManager every frame.
/// </summary>
public class HealthScript : MonoBehaviour {

    public Text numHealth;

	// Use this for initialization
	void Start () {
        numHealth.text = CoinManager.Instance.GetNumItemHealth() + "";
	}
	
	// Update is called once per frame
	void Update () {
        numHealth.text = CoinManager.Instance.GetNumItemHealth() + "";
    }
}
