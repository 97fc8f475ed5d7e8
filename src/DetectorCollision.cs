/*
 * Wraps 2D raycasts that return every collider along a ray, and draws debug rays.
 */
using UnityEngine;


public class DetectorCollision : MonoBehaviour {

	private RaycastHit2D[] hits;
	public static DetectorCollision Instance;

	void Awake()
	{
		// Each Awake overwrites this, so the last instance loaded wins.
		Instance = this;
	}

	public void DrawRay(Vector2 rayOrigin, Vector2 rayDirection, float length)
	{
		Debug.DrawRay(rayOrigin, rayDirection * length, Color.red);
	}

	public RaycastHit2D[] DetectedCollision(Vector2 origin, Vector2 direction, float rayLength)
	{
		return Physics2D.RaycastAll(origin, direction, rayLength);
	}
}
