/*
 * Keeps an endless strip of background tiles around the player. Each FixedUpdate it marks tiles
 * more than screenWidth from the player and adds at most one tile on each side when the player
 * passes the outermost tile. It then destroys the marked tiles. All tiles use the sprite chosen by
 * typeBackground, which is applied in Start and to each new tile.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneratorBackgroundScript : MonoBehaviour {

    public GameObject background;
    public Transform player;
    public List<GameObject> currentBackgrounds;
    public float screenWidth;
    public float backGroundY;
    public int typeBackground;
    public int numBackground;

	// Use this for initialization
	void Awake () {
        numBackground = 1;
        typeBackground = 0;
	}

    void Start() {
        SetBackground();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        GenerateBackgroundIfRequired();
	}

    void AddBackgroundRight(float farthestBackgroundEndX)
    {
        GameObject b = (GameObject)Instantiate(background);
        b.GetComponent<BackgroundScript>().SetSprite(typeBackground);
        float xPos = farthestBackgroundEndX + screenWidth;
        b.transform.position = new Vector3(xPos, backGroundY, 0);
        currentBackgrounds.Add(b);
    }

    void AddBackgroundLeft(float minX)
    {
        GameObject b = (GameObject)Instantiate(background);
        b.GetComponent<BackgroundScript>().SetSprite(typeBackground);
        float xPos = minX - screenWidth;
        b.transform.position = new Vector3(xPos, backGroundY, 0);
        currentBackgrounds.Add(b);
    }

    /// <summary>
    /// Worked case with screenWidth 10, tiles at 0 and 10 and the player at 21: tile 0 is marked (0
    /// &lt; 11), the max is 10 &lt; 21 so a tile is added at 20, then tile 0 is destroyed, leaving
    /// tiles at 10 and 20. Min and max are read before removal, so marked tiles still count toward
    /// them.
    /// </summary>
    void GenerateBackgroundIfRequired()
    {
        List<GameObject> backgroundsToRemove = new List<GameObject>();
        float playerX = player.position.x;

        foreach (GameObject b in currentBackgrounds)
        {
            if ((b.transform.position.x) < (playerX - screenWidth))
            {
                backgroundsToRemove.Add(b);
            }

            if( (b.transform.position.x) > (playerX + screenWidth))
            {
                backgroundsToRemove.Add(b);
            }

        }

        float leftmostBackgroundEndX = GetMinBackgroundPosition() ;
        float rightmostBackgroundEndX = GetMaxBackgroundPosition();

        if (leftmostBackgroundEndX > playerX)
            AddBackgroundLeft(leftmostBackgroundEndX);

        if (rightmostBackgroundEndX < playerX)
            AddBackgroundRight(rightmostBackgroundEndX);

        foreach (GameObject b in backgroundsToRemove)
        {
            currentBackgrounds.Remove(b);
            Destroy(b);
        }
    }

    /// <summary>
    /// The list must hold at least one tile, since element 0 seeds the scan; with an empty list,
    /// both this method and GetMinBackgroundPosition throw.
    /// </summary>
    public float GetMaxBackgroundPosition() {
        float max = currentBackgrounds[0].transform.position.x;
        foreach (GameObject b in currentBackgrounds) {
            if (b.transform.position.x > max) {
                max = b.transform.position.x;
            }
        }
        return max;
    }

    public float GetMinBackgroundPosition() {
        float min = currentBackgrounds[0].transform.position.x;
        foreach (GameObject b in currentBackgrounds) {
            if (b.transform.position.x < min) {
                min = b.transform.position.x;
            }
        }
        return min;
    }

    /// <summary>
    /// Only restyles tiles that already exist; tiles spawned later read typeBackground when they
    /// are created.
    /// </summary>
    public void SetBackground()
    {
        foreach (GameObject b in currentBackgrounds)
        {
            b.GetComponent<BackgroundScript>().SetSprite(typeBackground);
        }
    }
}
