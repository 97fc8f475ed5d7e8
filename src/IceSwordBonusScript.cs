/*
 * Optional extra ice swords. Each Show method rolls Random.value against percentBonus and, on
 * success, snaps its object to its anchor and activates it with a sword sound.
 */
using UnityEngine;

public class IceSwordBonusScript : MonoBehaviour
{
    public GameObject iceObject1;
    public GameObject iceObject2;

    public Transform iceObject1Transform;
    public Transform iceObject2Transform;

    public float percentBonus = 1;

    public void ShowGameObject1()
    {
        // A percentBonus of 0.3 gives about a 30% chance; 0 or less never shows the object.
        if (Random.value < percentBonus)
        {
            SoundManager.Instance.MakeSwordSound();
            iceObject1.transform.position = iceObject1Transform.position;
            iceObject1.transform.rotation = iceObject1Transform.rotation;
            iceObject1.SetActive(true);
        }
    }

    public void ShowGameObject2()
    {
        if (Random.value < percentBonus)
        {
            SoundManager.Instance.MakeSwordSound();
            iceObject2.transform.position = iceObject2Transform.position;
            iceObject2.transform.rotation = iceObject2Transform.rotation;
            iceObject2.SetActive(true);
        }
    }

}
