/*
 * Reusable projectile that moves along its local x axis at speed units per second and plays the
 * push sound on request.
 */
using UnityEngine;

public class PushCharkaObject : SkillObjectDontDestroy {
	public float speed = 5.0f;
	void Update(){
		transform.Translate(new Vector2(speed * Time.deltaTime,0));
	}

	public void MakeNejiPushSkillSound(){
		SoundManager.Instance.MakeNejiPushSkillSound();
	}
}
