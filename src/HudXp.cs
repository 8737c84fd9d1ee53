/*
 * Each frame, this shows the saved experience fraction in the XP bar and as a percentage label.
 * When XP reaches 1 it turns that into a level-up: XP goes back to 0, the level rises (only below
 * 999), level-up effects spawn, a sound plays, the level is sent as a score, a skill-plus point is
 * granted and stats rise. The stat and level labels are refreshed only on the first frame or when
 * XP has changed. Start must run before Update because it finds the bar and labels by scene object
 * name.
 */
using UnityEngine;

public class HudXp : MonoBehaviour {

	public GameObject goLevelUp;
	public GameObject goLevelUpLabel;

	UIProgressBar xpBar;
	UILabel lblXpBar;
	UILabel lblUserLv;

	UILabel lblOffense;
	UILabel lblMagic;
	UILabel lblDefense;

	/// <summary>
	/// Starts at -1 so it differs from any stored XP at first; together with isFirst this forces
	/// the first refresh.
	/// </summary>
	float currentXp = -1f;
	bool isFirst = true;


	void Start () {

		lblXpBar = GameObject.Find ("Label XP")      	   .GetComponent<UILabel>();
		lblUserLv = GameObject.Find ("Label User Lv")	   .GetComponent<UILabel>();
		xpBar = GameObject.Find ("Sprite XP Bar")  	       .GetComponent<UIProgressBar>();

		lblOffense = GameObject.Find ("Label Offense")	   .GetComponent<UILabel>();
		lblMagic = GameObject.Find ("Label Magic")	   	   .GetComponent<UILabel>();
		lblDefense = GameObject.Find ("Label Defense")		.GetComponent<UILabel>();

	}
	
	void Update () {
		if (currentXp != Singleton<PlayerPrefsManager>.Instance.Xp || isFirst) {

			if (isFirst) {
				isFirst = false;
			}

			currentXp = Singleton<PlayerPrefsManager>.Instance.Xp;

			xpBar.value = currentXp;
			// Xp is a 0..1 fraction, so 0.375 is shown as "37.5%".
			lblXpBar.text = string.Format ("{0:F1}%", currentXp * 100f);

			// Any XP above 1 is dropped rather than carried over. Setting Xp to 0 makes it differ
			// from currentXp, so the next frame redraws the bar at 0%.
			if (Singleton<PlayerPrefsManager>.Instance.Xp >= 1f && Singleton<PlayerPrefsManager>.Instance.Lv < 999) {

				// save to PlayerPrefs
				Singleton<PlayerPrefsManager>.Instance.Xp = 0f;
				Singleton<PlayerPrefsManager>.Instance.Lv += 1;

				lblUserLv.text = "Lv." + Singleton<PlayerPrefsManager>.Instance.Lv.ToString();

				Vector3 pos = new Vector3 (-1.055f, -0.19f, 0f);

				GameObjectUtil.Instantiate (goLevelUp, pos);
				GameObjectUtil.Instantiate (goLevelUpLabel, Vector3.zero);

				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.LEVELUP);

				GPGS.SendBoardScore (Singleton<PlayerPrefsManager>.Instance.Lv);

				// skillPlus
				{
					Singleton<StagePlayUIManager>.Instance.TogglePanelSkillPlus(true);
					int orgPlus = Singleton<PlayerPrefsManager> .Instance.SkillPlusStack;
					Singleton<PlayerPrefsManager> .Instance.SkillPlusStack +=1;
				}

				Singleton<PlayerPrefsManager>.Instance.LevelUpStats ();

			}


			// set label 
			lblOffense.text = string.Format("{0} (+{1})", Singleton<PlayerPrefsManager> .Instance.Offense.ToString(),
				(Singleton<PlayerPrefsManager> .Instance.SwordLv*10).ToString());

			// Each stat label shows the base stat plus an equipment bonus: 10 per sword level for
			// offense, 5 per helmet level for magic and 3 per shield level for defense. For
			// example, magic 20 with helmet level 2 shows "20 (+10)".
			lblMagic.text = string.Format("{0} (+{1})", Singleton<PlayerPrefsManager> .Instance.Magic.ToString(),
				               (Singleton<PlayerPrefsManager> .Instance.HelmetLv*5).ToString());

			lblDefense.text = string.Format("{0} (+{1})", Singleton<PlayerPrefsManager> .Instance.Defense.ToString(),
				(Singleton<PlayerPrefsManager> .Instance.ShieldLv*3).ToString());

			lblUserLv.text = "Lv." + Singleton<PlayerPrefsManager>.Instance.Lv.ToString();

		}

	}
}
