/*
 * Drives a spawned monster. It picks a random sprite based on the dungeon and walks the monster
 * left. Hits from the player and from skills become damage through the MobHpBar on the same
 * object. The collision handlers only set the toBound or toSmallBound flag; Update applies the
 * knockback impulse on its next run and then clears the flag. Touching the left boundary destroys
 * the monster.
 */
using UnityEngine;

public class Monster : MonoBehaviour {

	Rigidbody2D body2d;
	public float speed = 0.5f;
	/// <summary>
	/// Set by a player hit or SkillA; Update then applies a single backward-and-upward impulse.
	/// </summary>
	bool toBound = false;
	/// <summary>
	/// Set by SkillB, SkillC or BigBomb; Update then applies a single upward-only impulse.
	/// </summary>
	bool toSmallBound = false;


	float movingSpeed = 0.7f;
	 
	SpriteRenderer mobRenderer;

	// Use this for initialization
	void Start () {
		body2d = this.GetComponent<Rigidbody2D>();
		mobRenderer = this.GetComponent<SpriteRenderer> ();

		int min;
		int max;

		// Dungeons 3–5 draw from listMobsNew; the others use listMobs in blocks of 58 per dungeon.
		// Integer Random.Range excludes max, so dungeon 1 picks indices 58–114.
		if (StagePlayUIManager.whichDungeon == 3) {
			min = 0;
			max = 49;
			mobRenderer.sprite = Singleton<MobLoader>.Instance.listMobsNew [Random.Range (min, max)];
		} else if (StagePlayUIManager.whichDungeon == 4) {
			min = 50;
			max = 99;
			mobRenderer.sprite = Singleton<MobLoader>.Instance.listMobsNew [Random.Range (min, max)];
		} else if (StagePlayUIManager.whichDungeon == 5) {
			min = 0;
			max = 99;
			mobRenderer.sprite = Singleton<MobLoader>.Instance.listMobsNew [Random.Range (min, max)];
		} else {
			min = StagePlayUIManager.whichDungeon*58;
			max = StagePlayUIManager.whichDungeon*58 + 57;
			mobRenderer.sprite = Singleton<MobLoader>.Instance.listMobs [Random.Range (min, max)];
		}

		movingSpeed = Random.Range (0.5f, 0.85f);
	}

	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.tag.Equals ("Player")) {
			// Melee damage is offense plus 10 per sword level, the same bonus that HudXp shows
			// beside offense.
			float damage = Singleton<PlayerPrefsManager>.Instance.Offense
				        + Singleton<PlayerPrefsManager>.Instance.SwordLv * 10f;

			this.gameObject.GetComponent<MobHpBar> ().Hit (damage, true);
			toBound = true;
		}

		if (other.gameObject.tag.Equals ("BoundaryLeft")) {
			GameObjectUtil.Destroy (this.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag.Equals ("SkillA")) {
			float magic = Singleton<PlayerPrefsManager>.Instance.Magic
				        + Singleton<PlayerPrefsManager>.Instance.HelmetLv * 5f;
			
			// Skill damage is 2x magic for A, 1x for B and 0.8x for C, each plus 5 per level of
			// that skill. Magic includes 5 per helmet level.
			float damage = (magic * 2f) + Singleton<PlayerPrefsManager>.Instance.SkillALevel * 5f;

			this.gameObject.GetComponent<MobHpBar> ().Hit (damage);
			toBound = true;
		} else if (other.gameObject.tag.Equals ("SkillB")) {
			float magic = Singleton<PlayerPrefsManager>.Instance.Magic
				+ Singleton<PlayerPrefsManager>.Instance.HelmetLv * 5f;

			float damage = (magic * 1f) + Singleton<PlayerPrefsManager>.Instance.SkillBLevel * 5f;

			this.gameObject.GetComponent<MobHpBar> ().Hit (damage);
			toSmallBound = true;

		} else if (other.gameObject.tag.Equals ("SkillC")) {
			float magic = Singleton<PlayerPrefsManager>.Instance.Magic
				+ Singleton<PlayerPrefsManager>.Instance.HelmetLv * 5f;

			float damage = (magic * (0.8f)) + Singleton<PlayerPrefsManager>.Instance.SkillCLevel * 5f;

			this.gameObject.GetComponent<MobHpBar> ().Hit (damage);
			toSmallBound = true;
			
		} else if (other.gameObject.tag.Equals ("BigBomb")) {
			float magic = Singleton<PlayerPrefsManager>.Instance.Magic
				          + Singleton<PlayerPrefsManager>.Instance.HelmetLv * 5;

			// BigBomb deals triple magic plus 100 per player level. For example, magic 20 at level
			// 4 gives 60 + 400 = 460.
			float damage = (magic * 3f) + Singleton<PlayerPrefsManager>.Instance.Lv * 100;
			
			this.gameObject.GetComponent<MobHpBar> ().Hit (damage);

			toSmallBound = true;
			
		}

	}

	// Update is called once per frame
	void Update () {
		if (toBound) {
			body2d.AddForce(new Vector2(Random.Range(speed*4f, speed*5f), Random.Range(speed*2f, speed*5f)), ForceMode2D.Impulse);
			toBound = false;
		} else if (toSmallBound) {
			body2d.AddForce(new Vector2(0, Random.Range(speed*2f, speed*5f)), ForceMode2D.Impulse);
			toSmallBound = false;
		} else {
			// While knockback still carries the monster right at 0.1 or faster, it is left alone.
			// Otherwise, including normal leftward walking, velocity is reset to walk left with no
			// vertical speed.
			if (this.body2d.velocity.x < 0.1f) {
				this.body2d.velocity = new Vector2 (-1f * movingSpeed, 0);
			}
		}
	}
}
