using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates an empty WaveEnemyInfo on Start and has no per-frame work.
/// </summary>
public class TestLoadSaveData : MonoBehaviour {


	WaveEnemyInfo waveInfo;
	List<Level> levelsLeft;



	
	// Use this for initialization
	void Start () {
		waveInfo = new WaveEnemyInfo();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
