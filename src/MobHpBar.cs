/*
 * Holds a monster's hit points and applies incoming damage to them. Start sets HP from the current
 * dungeon's base value plus 11 per step of that dungeon's saved map location. Hit scales the
 * damage with treasure and critical bonuses and shrinks the health bar sprite horizontally. On
 * death it destroys the monster, advances the kill quests, grants XP, moves the map forward and
 * spawns coins, with a chance of a gem. Hit reads hpBar, so Start must have run first.
 */
using UnityEngine;

public class MobHpBar : MonoBehaviour {

	float hp;

	float maxHp;

	UnityEngine.UI.Image hpBar;
	public GameObject goHpBar;
	public GameObject goCoin;
	public GameObject goGem;
	public GameObject goSmoke;
	public GameObject goHit;

	/// <summary>
	/// Remaining hit points; the value is not clamped, so it can go below zero after the killing
	/// blow.
	/// </summary>
	public float HP {
		get {
			return hp;
		}
	}

	// Use this for initialization
	void Start () {
		hpBar = goHpBar.GetComponent<UnityEngine.UI.Image> ();

		int maxHp = 355;
		int minHp = 0;

		// Dungeon 5 takes its base HP from the saved HpMax. Any index outside 0–5 keeps the
		// defaults of 355 and 0.
		switch (StagePlayUIManager.whichDungeon) {
		case 0:
			maxHp = 355;
			minHp = Singleton<PlayerPrefsManager> .Instance.MapLocation;
			break;
		case 1:
			maxHp = 750;
			minHp = Singleton<PlayerPrefsManager> .Instance.MapLocation2;
			break;
		case 2:
			maxHp = 1855;
			minHp = Singleton<PlayerPrefsManager> .Instance.MapLocation3;
			break;
		case 3:
			maxHp = 4230;
			minHp = Singleton<PlayerPrefsManager> .Instance.MapLocation4;
			break;
		case 4:
			maxHp = 7444;
			minHp = Singleton<PlayerPrefsManager> .Instance.MapLocation5;
			break;
		case 5:
			maxHp = Singleton<PlayerPrefsManager>.Instance.HpMax;
			minHp = Singleton<PlayerPrefsManager> .Instance.MapLocation6;
			break;
		}

		// For example, dungeon 1 with MapLocation2 = 20 gives 750 + 220 = 970 HP. maxHp keeps this
		// starting value as the denominator for the bar scale.
		this.hp = maxHp + (minHp * 11);
		this.maxHp = this.hp;
	}

	public void Hit(float damage, bool isPhysicalAttack = false){
		int criticalRate = 0;

		// Critical chance in percent: 1 per gloves level plus 3 per critical-rate level. It is
		// compared against a roll of 0–99.
		criticalRate = Singleton<PlayerPrefsManager> .Instance.GlovesLv + 3*Singleton<PlayerPrefsManager> .Instance.CriticalRateLv;

		float criticalDmg = 1f;

		// Each critical-damage level adds 0.3 to a base multiplier of 1.
		criticalDmg = Singleton<PlayerPrefsManager> .Instance.CriticalDmgLv * 0.3f + 1f;

		if (isPhysicalAttack) {
			if (Singleton<PlayerPrefsManager> .Instance.TreasureDog > 0) {
				damage *= (0.1f * Singleton<PlayerPrefsManager> .Instance.TreasureDog + 1f);
			}

			int rand = Random.Range (0, 100);
			if (rand < criticalRate) {
				// With no critical-damage levels, a critical hit still deals 10% extra.
				if (criticalDmg == 1f) {
					criticalDmg = 1.1f;
				}
				damage *= criticalDmg;
				Singleton<AHL> .Instance.showCritical (this.gameObject.transform.position);
			}

			this.hp -= damage;
		} else {
			// Magic damage gains 10% per magic stick treasure level. Level 2 multiplies it by 1.2,
			// and level 0 leaves it unchanged.
			damage *= (0.1f * Singleton<PlayerPrefsManager> .Instance.TreasureMagicStick + 1f);

			this.hp -= damage;
		}


		// Fraction of HP left, used as the bar's x scale. At or below 0 the monster dies.
		float newScale = (this.hp / maxHp);

		hpBar.transform.localScale = new Vector3 (newScale, hpBar.transform.localScale.y, hpBar.transform.localScale.z);
		Singleton<AHL> .Instance.showAttackDMG ((int)damage, this.gameObject.transform.position);

		if (!isPhysicalAttack)
			Singleton<AudioManager>.Instance.PlayEffect (AudioManager.AudioTag.MOB_SKILL_DAMAGED);
		
		if (newScale <= 0) {
			GameObjectUtil.Destroy (this.gameObject);


			// quest
			if(Singleton<PlayerPrefsManager>.Instance.Mob10 != 30) {
				// Kills count toward Mob10 first. Only after Mob10 reaches 30 do they count toward
				// Mob100, up to 300. Each achievement is revealed on the kill that hits its limit.
				Singleton<PlayerPrefsManager>.Instance.Mob10 += 1;
				if(Singleton<PlayerPrefsManager>.Instance.Mob10 == 30) {
					GPGS.RevealAchievement (GPGS.QUESTNAME.MOB10, 100f);
				}
			} else if(Singleton<PlayerPrefsManager>.Instance.Mob100 != 300) {
				Singleton<PlayerPrefsManager>.Instance.Mob100 += 1;
				if(Singleton<PlayerPrefsManager>.Instance.Mob100 == 300) {
					GPGS.RevealAchievement (GPGS.QUESTNAME.MOB100, 100f);
				}
			}


			// XP per kill shrinks by a factor of 1.1 per level. At level 1 it is 1/7 (about
			// 0.143); at level 11 it is about 0.055. The dungeon rate below then scales it.
			float addXp = 1f / (7 * Mathf.Pow(1.1f, Singleton<PlayerPrefsManager> .Instance.Lv - 1));

			float adjustXpRate = 1f;
			if (StagePlayUIManager.whichDungeon == 1) {
				adjustXpRate = 1.1f;
			}
			else if (StagePlayUIManager.whichDungeon == 2) {
				adjustXpRate = 1.2f;
			}
			else if (StagePlayUIManager.whichDungeon == 3) {
				adjustXpRate = 1.3f;
			}
			else if (StagePlayUIManager.whichDungeon == 4) {
				adjustXpRate = 1.5f;
			}
			else if (StagePlayUIManager.whichDungeon == 5) {
				adjustXpRate = 1.25f;
			}

			addXp *= adjustXpRate;

			Singleton<PlayerPrefsManager> .Instance.Xp += addXp;

			Singleton<StagePlayUIManager>.Instance.MapMoveForward ();


			GameObjectUtil.Instantiate (goSmoke, this.gameObject.transform.position);

			int additionalMoney = StagePlayUIManager.whichDungeon + 1;

			if (StagePlayUIManager.whichDungeon == 5) {
				additionalMoney = 0;
			}

			// The loop bound calls Random.Range again on every pass. Because the first roll is
			// always at least 1, at least one coin drops, and at most 5 + 2 * additionalMoney
			// coins drop.
			for (int i = 0; i < Random.Range (1, 6 + additionalMoney * 2); i++) {			
				GameObjectUtil.Instantiate (goCoin, this.gameObject.transform.position);
			}

			// Gem chance is 3% plus one point per pink boots treasure level.
			if (Random.Range (0, 100) < 3 + Singleton<PlayerPrefsManager> .Instance.TreasurePinkBoots) {
				GameObjectUtil.Instantiate (goGem, this.gameObject.transform.position);
			}

		} else {
			GameObjectUtil.Instantiate (goHit, this.gameObject.transform.position);
		}
	}
}
