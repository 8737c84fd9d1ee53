/*
 * When the player touches a Monster or Boss, this picks one of three swing animations and the
 * matching attack sound at random. It then reports a hit to PlayerPrefsManager, passing true only
 * for a Boss. uniqueRand returns values from a range without repeating any value it has returned
 * before, using the list in usedValues.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour {

	private Animator playerAnim;
	private bool doLevelUp = false;
	private bool doWalkToStartPos = false;
	private bool doWalkToEnd = false;
	int damage = 0;

	private int uniqueRand( int min, int max)
	{
		int n = Random.Range(min, max);

		// Rerolls until it gets a value not in usedValues; max is exclusive, as with integer
		// Random.Range.
		while (usedValues.Contains(n))
		{
			n = Random.Range (min, max);
		}
		usedValues.Add (n);
		return n;
	}

	List<int> usedValues = new List<int>();

	void Awake() {		
		playerAnim = this.GetComponent<Animator>();
	}

	void FixedUpdate() {
		if (doWalkToStartPos) {
			doWalkToStartPos = false;
		}

		if (doWalkToEnd) {
			doWalkToEnd = false;
		}

	}

	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.tag.Equals ("Monster")) {
			// Range(0, 3) yields 0, 1 or 2, so each swing has a one-in-three chance.
			int rand = Random.Range (0, 3);

			if (rand < 1) {
				playerAnim.SetTrigger ("DoSwing");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK1);
			} else if (rand < 2) {
				playerAnim.SetTrigger ("DoSwing2");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK2);
			} else {
				playerAnim.SetTrigger ("DoSwing3");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK3);
			}
				
			Singleton <PlayerPrefsManager> .Instance.ReceiveDamageByMob (false);
		} else if (other.gameObject.tag.Equals ("Boss")) {
			int rand = Random.Range (0, 3);
			
			if (rand < 1) {
				playerAnim.SetTrigger ("DoSwing");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK1);
			} else if (rand < 2) {
				playerAnim.SetTrigger ("DoSwing2");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK2);
			} else {
				playerAnim.SetTrigger ("DoSwing3");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK3);
			}
			
			Singleton <PlayerPrefsManager> .Instance.ReceiveDamageByMob (true);
		}
	}
}
