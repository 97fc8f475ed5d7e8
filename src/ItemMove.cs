using UnityEngine;

public class ItemMove : MonoBehaviour {

	public float moveSpeed;
	private GameObject gameController;
	// Use this for initialization
	void Start () {
		// Floating pickup effect that removes itself after 0.3 seconds, whether or not it has
		// reached the target.
		Destroy (gameObject, 0.3f);

		// Target is 2 units above the spawn point; with speed s it covers at most 0.3*s units
		// before it is destroyed.
		targetPoint = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
		
	}
	
	public float speed;



	private Vector3 targetPoint;
	
	// Update is called once per frame
	void Update () {
	
		transform.position = Vector3.MoveTowards(transform.position, targetPoint, Time.deltaTime * speed);
	}
}
