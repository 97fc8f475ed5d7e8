/*
 * Swaps a background's sprite by its index into sprites; an index outside the array throws.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour {

    public Sprite[] sprites;
    SpriteRenderer renderer;

    // Use this for initialization
    void Awake()
    {
        renderer = GetComponent<SpriteRenderer>();
    }

    public void SetSprite(int id)
    {
        renderer.sprite = sprites[id];
    }
}
