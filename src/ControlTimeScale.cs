/*
 * Freezes or resumes game time by setting Time.timeScale to 0 or 1.
 */
using UnityEngine;

public class ControlTimeScale : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	}

	public void StopTime()
	{
		Time.timeScale = 0;
	}

	public void ResumeTime()
	{
		Time.timeScale = 1;
	}
}
