using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored mana item count, read from CoinManager every frame.
/// </summary>
public class ManaScript : MonoBehaviour {

    public Text numMana;

	// Use this for initialization
	void Start () {
        numMana.text = CoinManager.Instance.GetNumItemMana() + "";
	}
	
	// Update is called once per frame
	void Update () {
        numMana.text = CoinManager.Instance.GetNumItemMana() + "";
    }
}
