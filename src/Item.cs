using UnityEngine;

/// <summary>
/// Base class for stock items; currentNum holds the count in memory and subclasses save it.
/// </summary>
public class Item : MonoBehaviour {
    protected int currentNum;
    /// <summary>
    /// The most of an item the player can hold; AddItem caps the count here.
    /// </summary>
    public int MAX_NUM = 5;

    public virtual void AddItem()
    {

    }

    public virtual void UseItem()
    {

    }

    public virtual void SaveData(int num)
    {
    }
}
