/*
 * Scene-wide spawner for hit particles and pickup objects, reached through the static Instance.
 * The effects array has a fixed layout: the last entry is dust, the one before it the sword skill
 * effect, and the earlier ones random hit effects. Pickups are placed at the given x and z with y
 * 0.4.
 */
using UnityEngine;

public class SpecialEffectsHelper : MonoBehaviour {
	
    public static SpecialEffectsHelper Instance;

    public ParticleSystem[] effects;
    public GameObject coin,
                        health,
                        mana = null;

    void Awake()
    {
        // A second instance leaves the first one as Instance.
        if (Instance != null)
        {
            return;
        }

        Instance = this;
    }   
    
    // Spawns a new object given by the prefab - at the position and with the rotation given
    public void HitEffect(int type, Vector3 position, Quaternion rotation)
    {
        instantiate(effects[type], position, rotation);
    }
    public void DustEffect(Vector3 position, Quaternion rotation)
    {
        instantiate(effects[effects.Length-1], position, rotation);
    }
    public void GenRandomEffect(GameObject enemy)
    {
        // The int Range excludes its upper bound. With 5 effects the type is 0 to 2, never index 3
        // (sword) or 4 (dust).
        int type = Random.Range(0,effects.Length-2);
        HitEffect(type, enemy.transform.position, enemy.transform.rotation);
    }
    public void GenSwordSkillEffect(GameObject enemy)
    {
        HitEffect(effects.Length-2 , enemy.transform.position, enemy.transform.rotation);
    }

    //tao ra tien khi enemy bi giet
    public void GenCoin(Vector3 position)
    {
        Vector3 p = new Vector3(position.x, 0.4f, position.z);
        Instantiate(coin, p, Quaternion.identity);
    }
    public void GenHealth(Vector3 position)
    {
        Vector3 p = new Vector3(position.x, 0.4f, position.z);
        Instantiate(health, p, Quaternion.identity);
    }
    public void GenMana(Vector3 position)
    {
        Vector3 p = new Vector3(position.x, 0.4f, position.z);
        Instantiate(mana, p, Quaternion.identity);
    }


    ParticleSystem instantiate(ParticleSystem prefab, Vector3 position, Quaternion rotation)
    {
        // The effect's z is forced to 0, and it is put on the Effect sorting layer.
        ParticleSystem newParticleSystem = Instantiate(prefab, new Vector3(position.x , position.y ,0), rotation) as ParticleSystem;
        newParticleSystem.GetComponent<Renderer>().sortingLayerName = "Effect";

        // Removed after startLifetime seconds, the particle lifetime taken from the prefab.
        Destroy(newParticleSystem.gameObject, newParticleSystem.startLifetime);

        return newParticleSystem;
    }
}
