/*
 * Base enemy component. Awake caches the Rigidbody2D, Animator and DetectorCollision from the same
 * object for subclasses. The Die overloads are virtual hooks. RealDie reports the kill to Spawner
 * and adds score, and Remove destroys the object time_remove seconds later.
 */
using UnityEngine;

public class AbstractEnemyScript : MonoBehaviour 
{
    protected Rigidbody2D rig2D;
    protected Animator animator;
    protected RaycastHit2D[] hits;
    protected DetectorCollision detector;
    public float time_remove = 1f;

    /// <summary>
    /// Protected rather than private, so a subclass that hides it with new can still call
    /// base.Awake().
    /// </summary>
    protected void Awake()
    {
        rig2D = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        detector = GetComponent<DetectorCollision>();
    }

    public virtual void Die(float xForce, float yForce)
    {
        SpecialEffectsHelper.Instance.GenRandomEffect(this.gameObject);
    }

    public virtual void Die(){}
    public virtual void DieBySkill() {}
    public void RealDie()
    {
        Spawner.instance.KillEnemy();
        DataManager.Instance.AddScore();
    }

    public virtual void Remove()
    {
        Destroy(this.gameObject, time_remove);
    }

    public void MulSpeed(float ratio) { }
}
