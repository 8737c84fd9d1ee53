/*
 * Moves a dropped potion toward a fixed point at 3 units per second. When it arrives, the potion
 * is destroyed, one potion is added, and a gain effect and sound play.
 */
using UnityEngine;

public class Potion : MonoBehaviour {

	public GameObject goGainEffect;

	Vector3 target = new Vector3(-1.5f, 0, 0);

	float speed = 3f;

	void Update () {

		this.transform.position = Vector3.MoveTowards(this.transform.position, target, speed*Time.deltaTime);

		// MoveTowards lands exactly on the target once within reach, so this equality check does
		// become true.
		if (this.transform.position == target) {
			GameObjectUtil.Destroy (this.gameObject);
			Singleton<StagePlayUIManager> .Instance.AddPotion (1);
			GameObjectUtil.Instantiate (goGainEffect, target);

			Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);
		}

	}
}
