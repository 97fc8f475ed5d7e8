/*
 * Base for skill buttons: shared cooldown fields and overridable refresh and mana hooks.
 */
using UnityEngine;

public class AbstractButtonSkill : MonoBehaviour {

    public float coolTime;
    public float coolTimeMax = 2;

    public virtual void Refresh()
    {
    }

    public virtual void BuffMana()
    {
    }
}
