/*
 * Bomb that ignores enemies until it first touches something tagged Ground. It then explodes in
 * place, and from then on it kills any enemy entering its trigger.
 */
using UnityEngine;

public class DeidaraBomb : MonoBehaviour
{
    public bool hasTouchGround = false;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!hasTouchGround)
        {
            if (other.gameObject.tag == "Ground")
            {
                hasTouchGround = true;
                gameObject.GetComponent<Animator>().Play("Explosion");
                SoundManager.Instance.MakeSusanooAttackSound();
                // Making the body kinematic stops physics forces from moving it, so the blast
                // stays where it landed.
                gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            }
        }
        else
        {
            if (other.gameObject.tag == "Enemy")
            {
                other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
                SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
                SoundManager.Instance.MakeRandomHitSound();
            }
        }
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }
}
