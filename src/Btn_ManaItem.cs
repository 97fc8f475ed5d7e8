/*
 * Spends one mana item when any are left, then refreshes every linked skill button; with none left
 * it only plays the click sound.
 */
using UnityEngine;

public class Btn_ManaItem : MonoBehaviour {

    public GameObject[] buttons;
    private ManaItem manaItem;
	// Use this for initialization
	void Start () {
        manaItem = GameObject.FindGameObjectWithTag("Player").GetComponent<ManaItem>();
	}

    public void Use()
    {
        if (manaItem.CanUseMana())
        {
            manaItem.UseItem();
            foreach (GameObject button in buttons)
            {
                // Each entry in buttons must carry an AbstractButtonSkill, because each one has
                // its coolTime set to -1 before BuffMana is called.
                button.GetComponent<AbstractButtonSkill>().coolTime = -1;
                button.GetComponent<AbstractButtonSkill>().BuffMana();
            }
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
    }
}
