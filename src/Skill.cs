/*
 * Moves a skill projectile according to its tag, resetting its velocity every frame: SkillA goes
 * straight right and SkillB goes down-right at equal speeds. Any other tag is left to physics.
 * Each instance destroys itself after duration seconds, 1.5 by default.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Skill : MonoBehaviour {
	Rigidbody2D body2d;
	public float speed = 1f;
	public float duration = 1.5f;

	// Use this for initialization
	void Start () {
		body2d = this.GetComponent<Rigidbody2D>();

		StartCoroutine (disappearInSeconds (duration));
	}

	// Update is called once per frame
	void Update () {
		switch (this.gameObject.tag) {
		case "SkillA":
			body2d.velocity = new Vector2 (speed, 0);
			break;
		case "SkillB":
			body2d.velocity = new Vector2 (speed, -speed);
			break;
		}
	}

	/// <summary>
	/// Started from Start, so the lifetime counts from the projectile's first frame.
	/// </summary>
	IEnumerator disappearInSeconds(float second){
		yield return new WaitForSeconds (second);
		GameObjectUtil.Destroy (this.gameObject);
	}

	static Dictionary<string, int> ll;
}
