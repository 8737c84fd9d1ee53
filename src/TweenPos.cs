/*
 * Tweens this object once over 1 second, from the given position to 175 units above it. Each call
 * starts a fresh tween from its own argument.
 */
using UnityEngine;

public class TweenPos : MonoBehaviour {

	TweenPosition tween;
	
	Vector3 pos;
	Vector3 pos2;

	public void DoTweenPos(Vector3 pos) {
		pos2 = pos;
		pos2.y += 175f;

		tween = TweenPosition.Begin(this.gameObject, 1f, this.transform.position);
		tween.from = pos;
		tween.to = pos2;
		tween.style = UITweener.Style.Once;
	}

}
