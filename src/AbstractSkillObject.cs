/*
 * Skill projectile that kills any Enemy-tagged collider it touches through
 * AbstractEnemyScript.DieBySkill, with a hit effect and sound. It plays a lightning sound each
 * time it is enabled and restores its first sprite when disabled, so a reused object starts from
 * the same frame.
 */
using UnityEngine;

public class AbstractSkillObject : MonoBehaviour {

    public string direction;
    private Sprite startSprite;

    private void Start()
    {
        startSprite = GetComponent<SpriteRenderer>().sprite;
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

    public void SetDirection(string direction)
    {
        this.direction = direction;
    }


    void OnEnable()
    {
        SoundManager.Instance.MakeLightingSound();
    }


    void OnDisable()
    {
        this.GetComponent<SpriteRenderer>().sprite = startSprite;
    }

    private void Remove()
    {
        Destroy(this.gameObject);
    }


}
