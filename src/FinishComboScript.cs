/*
 * Spawns the combo's finishing effect at its transform and passes it the player's current
 * direction through SetDirection.
 */
using UnityEngine;

public class FinishComboScript : MonoBehaviour {

    public GameObject skillEffect;
    public Transform skillTransform;

    public void GenFinishComboSkillEffect()
    {
        GameObject skillObj = Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
        skillObj.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
    }
}
