/*
 * Stores the remove-ads flag and a current id in PlayerPrefs as a persistent singleton.
 */
using UnityEngine;
using System.Xml.Serialization;

public class DataScript : MonoBehaviour {

	public static DataScript Instance;
	void Awake()
	{
		if (Instance == null) 
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else if (this != Instance) 
		{
			Destroy(this.gameObject);
		}
	}

	void Start()
	{
		// Seeds defaults only when the keys are absent.
		if (!PlayerPrefs.HasKey("removeAds"))
		{
			PlayerPrefs.SetInt("removeAds", 0);
		}

		if (!PlayerPrefs.HasKey("currentId"))
		{
			PlayerPrefs.SetInt("currentId", 0);
		}

		PlayerPrefs.Save();
	}

	public int GetCurrentId()
	{
		return PlayerPrefs.GetInt("currentId");
	}

	public void SetCurrentId(int id)
	{
		PlayerPrefs.SetInt("currentId", id);
		PlayerPrefs.Save();
	}

	public void RemoveAds()
	{
		PlayerPrefs.SetInt("removeAds", 1);
		PlayerPrefs.Save();
	}

	public bool IsBuyRemoveAds()
	{
		// A missing key reads as 0, so this answers false even before Start has seeded the key;
		// any nonzero value counts as bought.
		int result = PlayerPrefs.GetInt("removeAds");
		if (result == 0)
		{
			return false;
		}
		return true;
	}
}
