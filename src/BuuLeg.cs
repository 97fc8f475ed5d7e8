using UnityEngine;

/// <summary>
/// Moving hitbox that kills the enemies it touches with a sword effect, steps sideways on each Move
/// call and deactivates itself on Hide.
/// </summary>
public class BuuLeg : AbstractSkillObject
{
    public float deltaX;

    // Use this for initialization
    void Start()
    {
        SoundManager.Instance.MakeMissSound();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
            other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
            SoundManager.Instance.MakeRandomHitSound();
        }
    }

    void Move()
    {
        SoundManager.Instance.MakeMissSound();
        // Steps by deltaX toward direction: with deltaX 0.5 facing left, x moves from 3 to 2.5.
        // Any value other than "right" counts as left.
        transform.position = new Vector2(transform.position.x + deltaX * (direction == "right" ? 1 : -1), transform.position.y);
    }


    void OnEnable()
    {

    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void MakeSwordSound()
    {
        SoundManager.Instance.MakeSwordSound();
    }
}
