/*
 * Floats its object up 0.4 units over 2 seconds using a one-shot position tween started in Start,
 * then destroys the object when those 2 seconds end.
 */
using UnityEngine;
using System.Collections;

public class Plus1AutoHide : MonoBehaviour {

	TweenPosition tween;

	Vector3 pos;
	Vector3 pos2;

	// Use this for initialization
	void Start () {
		pos = this.gameObject.transform.position;
		pos.y = pos.y;

		pos2 = this.gameObject.transform.position;
		pos2.y += 0.4f;

		// Begin starts the tween; from and to are then overwritten to set the actual path.
		tween = TweenPosition.Begin (this.gameObject, 2f, this.transform.position);
		tween.from = pos;
		tween.to = pos2;
		tween.style = UITweener.Style.Once;

		StartCoroutine (DieInAMinute ());
	}

	IEnumerator DieInAMinute() {
		yield return new WaitForSeconds (2f);
		GameObjectUtil.Destroy(gameObject);
	}
}
