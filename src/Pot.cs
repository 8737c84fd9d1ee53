/*
 * A pot that slides left at a random speed of 0.5–0.6, set again every frame. It breaks when the
 * object named "Player" hits it; the match is by name, not by tag.
 */
using UnityEngine;

public class Pot : MonoBehaviour {

	Rigidbody2D body2d;
	public GameObject goSmoke;
	public GameObject goCoin;
	public GameObject goPotion;
	public GameObject goFire;
	float speed = 0.5f;
	
	void Awake()
	{
		body2d = this.GetComponent<Rigidbody2D>(); 

		this.speed = Random.Range (0.5f, 0.6f);
	}

	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.name.Equals ("Player")) {
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.HIT_POT);

			GameObjectUtil.Instantiate (goSmoke, this.gameObject.transform.position);

			// A 0–99 roll gives a 3% potion drop (0–2) or a 2% fire drop (3–4); any other roll
			// drops nothing extra.
			int rand = Random.Range (0, 100);

			if (rand < 3) {
				GameObjectUtil.Instantiate (goPotion, this.gameObject.transform.position);
			} else if (rand < 5) {
				GameObjectUtil.Instantiate (goFire, this.gameObject.transform.position);
			}

			// Drops the dungeon index plus 1 in coins, so dungeon 2 gives 3 coins.
			int coinMultValue = StagePlayUIManager.whichDungeon + 1;

			for(int i=0; i < coinMultValue; i++) {
				GameObjectUtil.Instantiate (goCoin, this.gameObject.transform.position);
			}

			GameObjectUtil.Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		body2d.velocity = new Vector2(-1f * speed, 0);
		
	}
}
