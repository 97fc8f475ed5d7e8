/*
 * Trigger that kills any collider tagged Enemy on contact, with a sword effect and a sword sound.
 */
using UnityEngine;

public class IchigoSwordObject : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
            other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
            SoundManager.Instance.MakeSwordSound();
        }
    }
}
