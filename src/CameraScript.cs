/*
 * Locks the camera's height, depth and rotation to their starting values while letting its x
 * position follow other movement.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	private Vector3 position;
	private Quaternion rotation;

	void Awake()
	{
		position = transform.position;
		rotation = transform.rotation;
	}

	void LateUpdate()
	{
		transform.position = new Vector3(transform.position.x, position.y, position.z);
		transform.rotation = rotation;
	}
}
