/*
 * Stretches a three-part beam (start, middle, end) a little further each frame. currentKameSize
 * grows, the middle sprite is scaled to cover the length beyond the start piece, and the middle
 * and end pieces are repositioned along local x. Awake measures the sprite widths and resets the
 * parts. Hide deactivates the object and restores the same starting layout, so the next activation
 * grows again from 1.26.
 */
using UnityEngine;

public class KameScript : MonoBehaviour {

	public Transform kameStart;
	public Transform kameMiddle;
	public Transform kameEnd;
	public float currentKameSize;
	
	private float scalePerUnit;
	
	public float startWidth;
	public float midWidth;
	public float originalMidWidth;

	public float scale;
	
	void Awake () 
	{
		currentKameSize = 1.26f;
		midWidth = kameMiddle.GetComponent<SpriteRenderer>().bounds.size.x;
		scalePerUnit = 1f / midWidth;
		originalMidWidth = midWidth;
		startWidth = kameStart.GetComponent<SpriteRenderer>().bounds.size.x;
		
		kameMiddle.localScale = Vector2.one;
		kameStart.transform.localPosition = Vector2.zero;
		kameStart.transform.localRotation = Quaternion.identity;
		kameEnd.transform.localRotation = Quaternion.identity;
	}
	
	void OnEnable () 
	{

	}
	
	void Update () 
	{
		// Growth is per frame, not per second, and is scaled by timeScale: at 0.5 it adds 0.05 a
		// frame, and at 0 it stops.
		currentKameSize += 0.1f*Time.timeScale;
		// Example: with currentKameSize 2.26, startWidth 0.26 and originalMidWidth 1, the middle's
		// x scale becomes (2.26 - 0.26) / 1 = 2.
		kameMiddle.localScale = new Vector3(
			(currentKameSize - startWidth)/originalMidWidth, 
			kameMiddle.localScale.y, 
			kameMiddle.localScale.z 
		);

		kameMiddle.transform.localPosition = new Vector2((currentKameSize/(scale*2)),0);
		kameEnd.transform.localPosition =  new Vector2((currentKameSize/scale),0);

	}
	
	public void Hide(){
		gameObject.SetActive(false);
		currentKameSize = 1.26f ;
		kameStart.transform.localPosition = Vector2.zero;
		kameStart.transform.localRotation = Quaternion.identity;
		
		kameMiddle.localScale = Vector2.one;
		kameMiddle.transform.localPosition = Vector2.zero;
		kameEnd.transform.localRotation = Quaternion.identity;
		kameEnd.transform.localPosition = Vector2.zero;
	}

	public void ChangeDirection(string direction){
		if(direction == "left")
		{
			gameObject.transform.rotation = Quaternion.Euler(0,180,0);
		}
		if(direction == "right")
		{
			gameObject.transform.rotation = Quaternion.Euler(0,0,0);
		}
	}
}
