/*
 * Holds the player's whole save state as properties of one singleton. Awake loads every value from
 * PlayerPrefs, and SavePrefs writes them all back; OnDestroy calls SavePrefs. The key "Money" is
 * used both as an int holding an encoded OldMoney and, through PlayerPrefsX, as a long holding
 * Money. Gem and NoAds are stored with a reversible add-and-xor encoding once IsFirstRun is set.
 * HpMax and SdMax are rebuilt from levels on each load. ReceiveDamageByMob reads the current
 * dungeon from StagePlayUIManager and lowers Sd and Hp, which are kept as fractions.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class PlayerPrefsManager : Singleton<PlayerPrefsManager> {

	public static bool FFirst = false;
    public int IsFirstRun { get; set; }
    /// <summary>
    /// Holds the int-era coin count. Awake uses it only to raise Money when the long value is
    /// lower, and then sets it to 0.
    /// </summary>
    public int OldMoney { get; set; }
	public long Money { get; set; }
	public int Gem { get; set; }
	public int Quest { get; set; }
    public bool IsGamePlaying { get; set; }
	public float Xp { get; set; }
	/// <summary>
	/// Hp and Sd are fractions of HpMax and SdMax, where 1 means full. Damage code multiplies by
	/// the max to get points.
	/// </summary>
	public float Hp { get; set; }
	public float Sd { get; set; }
	public int Lv { get; set; }
	public int HpMax { get; set; }
	public int SdMax { get; set; }
	public int SkillPlusStack { get; set; }
	public int Potion { get; set; }
	public int Bomb { get; set; }
	/// <summary>
	/// Defaults to a string of nine '0' characters.
	/// </summary>
	public string QuestBool { get; set; }
    public bool IsRewarded { get; set; }
    public bool ContinueMap { get; set; }
	public int SdRecoverRate { get; set; }
	public int SkillALevel { get; set; }
	public int SkillBLevel { get; set; }
	public int SkillCLevel { get; set; }
	public int QuestALevel { get; set; }
	public int QuestBLevel { get; set; }
	public int QuestCLevel { get; set; }
	public int Offense { get; set; }
	public int Magic { get; set; }
	public int Defense { get; set; }
	public int MapLocation { get; set; }
	public int MapLocation2 { get; set; }
	public int MapLocation3 { get; set; }
	public int MapLocation4 { get; set; }
	public int MapLocation5 { get; set; }
	public int MapLocation6 { get; set;  }
	public int NoAds { get; set; }
	public bool IsSoundOn { get; set; }
	public bool IsBGMOn { get; set; }
	public int SwordLv { get; set; }
	public int ShieldLv { get; set; }
	public int HelmetLv { get; set; }
	public int VestLv { get; set; }
	public int GlovesLv { get; set; }
	public int BootsLv { get; set; }
	public bool QuestAAuto { get; set; }
	public bool QuestBAuto { get; set; }
	public bool QuestCAuto { get; set; }
	public bool SpeedUp { get; set; }
	public int MaxHpLv { get; set; }
	public int MaxSdLv { get; set; }
	public int CriticalRateLv { get; set; }
	public int CriticalDmgLv { get; set; }
	public int BloodSuckLv { get; set; }
	public int DodgeRateLv { get; set; }
	/// <summary>
	/// The *Time properties hold date-time text in yyyy-MM-dd HH:mm:ss form, and each is paired
	/// with an *IsOn flag.
	/// </summary>
	public string DoubleCoinTime { get; set; }
	public bool DoubleCoinIsOn { get; set; }
	public string QuickProgressTime { get; set; }
	public bool QuickProgressIsOn { get; set; }
	public string StrongShieldTime { get; set; }
	public bool StrongShieldIsOn { get; set; }
	public string AdTime { get; set; }
	public int TreasureGoldHead { get; set; }
	public int TreasureMetalBody { get; set; }
	public int TreasureDog { get; set; }
	public int TreasureBird { get; set; }
	public int TreasureGMV { get; set; }
	public int TreasureMagicStick { get; set; }
	public int TreasurePinkBoots { get; set; }
	public int TreasureFinalHead { get; set; }
	public int TreasureFinalSword { get; set; }
	public int Mob10 { get; set; }
	public int Mob100 { get; set; }
	public int Potion10 { get; set; }
	public int Fire10 { get; set; }
	public int ScreenshotShare { get; set; }
	public int WatchAd5 { get; set; }
	public int BuyItem { get; set; }
	public int Trophy { get; set; }
	public int DoubleGoldLv { get; set; }
	public string CouponCode { get; set; }
	public string CouponCodeEx { get; set; }
	public bool HeavyUserResetII { get; set; }

	public override void Awake ()
	{
        // IsFirstRun 0 means SavePrefs has never run, so Money, Gem and NoAds are still stored as
        // plain ints. SavePrefs sets the flag to 1 and from then on writes those three encrypted.
        // A fresh install has no old money to restore.
        IsFirstRun = PlayerPrefs.GetInt("IsFirstRun", 0);
        if (IsFirstRun == 0)
        {
            OldMoney = PlayerPrefs.GetInt("Money", 0);
            Gem = PlayerPrefs.GetInt("Gem", 0);
            NoAds = PlayerPrefs.GetInt("NoAds", 0);
        }
        else
        {
            OldMoney = DecryptInt(PlayerPrefs.GetInt("Money", 100));
            Gem = DecryptInt(PlayerPrefs.GetInt("Gem", 0));
            NoAds = DecryptInt(PlayerPrefs.GetInt("NoAds", 0));
        }
		// Money is always read as a long through PlayerPrefsX, whatever IsFirstRun says; the int
		// reads above only feed OldMoney.
		Money = PlayerPrefsX.GetLong("Money", 100);
		Quest = PlayerPrefs.GetInt ("Quest", 0);
		Xp = PlayerPrefs.GetFloat ("Xp", 0f);
		Lv = PlayerPrefs.GetInt ("Lv", 1);
		SkillALevel = PlayerPrefs.GetInt ("SkillALevel", 1);
		SkillBLevel = PlayerPrefs.GetInt ("SkillBLevel", 1);
		SkillCLevel = PlayerPrefs.GetInt ("SkillCLevel", 1);
		QuestALevel = PlayerPrefs.GetInt ("QuestALevel", 1);
		QuestBLevel = PlayerPrefs.GetInt ("QuestBLevel", 1);
		QuestCLevel = PlayerPrefs.GetInt ("QuestCLevel", 1);
		DoubleGoldLv = PlayerPrefs.GetInt ("DoubleGoldLv", 1);
        IsRewarded = PlayerPrefs2.GetBool("IsRewarded", false);
		Offense = PlayerPrefs.GetInt ("Offense", 47);
		Magic = PlayerPrefs.GetInt ("Magic", 21);
		Defense = PlayerPrefs.GetInt ("Defense", 2);
		MapLocation = PlayerPrefs.GetInt ("MapLocation", 0);
		MapLocation2 = PlayerPrefs.GetInt ("MapLocation2", 0);
		MapLocation3 = PlayerPrefs.GetInt ("MapLocation3", 0);
		MapLocation4 = PlayerPrefs.GetInt ("MapLocation4", 0);
		MapLocation5 = PlayerPrefs.GetInt ("MapLocation5", 0);
		MapLocation6 = PlayerPrefs.GetInt ("MapLocation6", 0);
		IsSoundOn = PlayerPrefs2.GetBool("IsSoundOn", true);
		IsBGMOn = PlayerPrefs2.GetBool("IsBGMOn", true);
		Potion = PlayerPrefs.GetInt ("Potion", 3);
		Bomb = PlayerPrefs.GetInt ("Bomb", 2);
		QuestBool = PlayerPrefs.GetString ("QuestBool","000000000");
		// STATUS
		// 1. DEPENDS ON DATA
		Hp = 1f;
		Sd = 1f;
		SkillPlusStack = 0;
		SdRecoverRate = 3;
		// 2. DEPENDS ON EQUIPMENT
		SwordLv = PlayerPrefs.GetInt ("SwordLv", 0);
		ShieldLv = PlayerPrefs.GetInt ("ShieldLv", 0);
		HelmetLv = PlayerPrefs.GetInt ("HelmetLv", 0);
		VestLv = PlayerPrefs.GetInt ("VestLv", 0);
		GlovesLv = PlayerPrefs.GetInt ("GlovesLv", 0);
		BootsLv = PlayerPrefs.GetInt ("BootsLv", 0);
		// 3. DEPENDS ON IN-GAME FEATURES
		QuestAAuto = PlayerPrefs2.GetBool("QuestAAuto", false);
		QuestBAuto = PlayerPrefs2.GetBool("QuestBAuto", false);
		QuestCAuto = PlayerPrefs2.GetBool("QuestCAuto", false);
		SpeedUp = PlayerPrefs2.GetBool("SpeedUp", false);
		MaxHpLv = PlayerPrefs.GetInt ("MaxHpLv", 0);
		MaxSdLv = PlayerPrefs.GetInt ("MaxSdLv", 0);
		CriticalRateLv = PlayerPrefs.GetInt ("CriticalRateLv", 0);
		CriticalDmgLv = PlayerPrefs.GetInt ("CriticalDmgLv", 0);
		BloodSuckLv = PlayerPrefs.GetInt ("BloodSuckLv", 0);
		DodgeRateLv = PlayerPrefs.GetInt ("DodgeRateLv", 0);
		DoubleCoinTime = PlayerPrefs.GetString ("DoubleCoinTime", "2015-01-01 12:00:00");
		QuickProgressTime = PlayerPrefs.GetString ("QuickProgressTime", "2015-01-01 12:00:00");
		StrongShieldTime = PlayerPrefs.GetString ("StrongShieldTime", "2015-01-01 12:00:00");
		AdTime = PlayerPrefs.GetString ("AdTime", "2015-01-01 12:00:00");
		DoubleCoinIsOn = PlayerPrefs2.GetBool("DoubleCoinIsOn", false);
		QuickProgressIsOn = PlayerPrefs2.GetBool("QuickProgressIsOn", false);
		StrongShieldIsOn = PlayerPrefs2.GetBool("StrongShieldIsOn", false);
		// TREASURE
		TreasureBird = PlayerPrefs.GetInt("TreasureBird", 0);
		TreasureDog = PlayerPrefs.GetInt("TreasureDog", 0);
		TreasureGoldHead = PlayerPrefs.GetInt("TreasureGoldHead", 0);
		TreasureMetalBody = PlayerPrefs.GetInt("TreasureMetalBody", 0);
		TreasureGMV = PlayerPrefs.GetInt("TreasureGMV", 0);
		TreasurePinkBoots = PlayerPrefs.GetInt("TreasurePinkBoots", 0);
		TreasureMagicStick = PlayerPrefs.GetInt("TreasureMagicStick", 0);
		TreasureFinalHead = PlayerPrefs.GetInt("TreasureFinalHead", 0);
		TreasureFinalSword = PlayerPrefs.GetInt("TreasureFinalSword", 0);
		// The maxima are computed once the upgrades and treasures they add are loaded.
		// For example, Lv 3, MaxHpLv 2 and TreasureBird 1 give 435 + 164 + 90 + 300 = 989.
		HpMax = 435 + (Lv-1) * 82 + MaxHpLv * 45 + TreasureBird * 300;
		// SdMax follows the same pattern. For example, Lv 3, MaxSdLv 2 and ShieldLv 1 give 145 + 8
		// + 6 + 3 = 162. Neither maximum is saved, so these formulas must stay in step with the
		// increments in LevelUpStats.
		SdMax = 145 + (Lv-1) * 4 + MaxSdLv * 3 + ShieldLv * 3;
		Mob10 = PlayerPrefs.GetInt("Mob10", 0);
		Mob100 = PlayerPrefs.GetInt("Mob100", 0);
		Potion10 = PlayerPrefs.GetInt("Potion10", 0);
		Fire10 = PlayerPrefs.GetInt("Fire10", 0);
		ScreenshotShare = PlayerPrefs.GetInt("ScreenshotShare", 0);
		WatchAd5 = PlayerPrefs.GetInt("WatchAd5", 0);
		BuyItem = PlayerPrefs.GetInt("BuyItem", 0);
		Trophy = PlayerPrefs.GetInt("Trophy", 0);
		CouponCode = PlayerPrefs.GetString("CouponCode", "_REDZAMFOVBCQPG_");
		CouponCodeEx = PlayerPrefs.GetString("CouponCodeEx", "_ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890_");
		HeavyUserResetII = PlayerPrefs2.GetBool("HeavyUserResetII", false);

        // UNITY COIN RESET BUG
        if (OldMoney > Money)
        {
            Money = OldMoney;
            OldMoney = 0;
        }
	}
	public void SavePrefs()
	{
        // The flag is written first so that the next Awake decodes Money, Gem and NoAds instead of
        // reading them as plain ints.
        PlayerPrefs.SetInt("IsFirstRun", 1);
		// OldMoney goes to the int key encoded, and Money goes to the long store. Awake compares
		// the two, so they are written as a pair.
		PlayerPrefs.SetInt ("Money", EncryptInt(OldMoney));
		PlayerPrefsX.SetLong ("Money", Money);
		PlayerPrefs.SetInt ("Gem", EncryptInt(Gem));
		PlayerPrefs.SetFloat ("Xp", Xp);
		PlayerPrefs.SetInt ("Lv", Lv);
		PlayerPrefs.SetInt ("Quest", Quest);
		PlayerPrefs2.SetBool("IsRewarded", IsRewarded);
		PlayerPrefs.SetInt ("SkillALevel", SkillALevel);
		PlayerPrefs.SetInt ("SkillBLevel", SkillBLevel);
		PlayerPrefs.SetInt ("SkillCLevel", SkillCLevel);
		PlayerPrefs.SetInt ("QuestALevel", QuestALevel);
		PlayerPrefs.SetInt ("QuestBLevel", QuestBLevel);
		PlayerPrefs.SetInt ("QuestCLevel", QuestCLevel);
		PlayerPrefs.SetInt ("DoubleGoldLv", DoubleGoldLv);
		PlayerPrefs.SetInt ("NoAds", EncryptInt(NoAds));
		PlayerPrefs2.SetBool("IsSoundOn", IsSoundOn);
		PlayerPrefs2.SetBool("IsBGMOn", IsBGMOn);
		PlayerPrefs.SetInt ("Offense", Offense);
		PlayerPrefs.SetInt ("Magic", Magic);
		PlayerPrefs.SetInt ("Defense", Defense);
		PlayerPrefs.SetInt ("MapLocation", MapLocation);
		PlayerPrefs.SetInt ("MapLocation2", MapLocation2);
		PlayerPrefs.SetInt ("MapLocation3", MapLocation3);
		PlayerPrefs.SetInt ("MapLocation4", MapLocation4);
		PlayerPrefs.SetInt ("MapLocation5", MapLocation5);
		PlayerPrefs.SetInt ("MapLocation6", MapLocation6);
		PlayerPrefs.SetInt ("Potion", Potion);
		PlayerPrefs.SetInt ("Bomb", Bomb);
		PlayerPrefs.SetString ("QuestBool", QuestBool);
		PlayerPrefs.SetInt ("SwordLv", SwordLv);
		PlayerPrefs.SetInt ("ShieldLv", ShieldLv);
		PlayerPrefs.SetInt ("HelmetLv", HelmetLv);
		PlayerPrefs.SetInt ("VestLv", VestLv);
		PlayerPrefs.SetInt ("GlovesLv", GlovesLv);
		PlayerPrefs.SetInt ("BootsLv", BootsLv);
		PlayerPrefs2.SetBool("QuestAAuto", QuestAAuto);
		PlayerPrefs2.SetBool("QuestBAuto", QuestBAuto);
		PlayerPrefs2.SetBool("QuestCAuto", QuestCAuto);
		PlayerPrefs2.SetBool("SpeedUp", SpeedUp);
		PlayerPrefs.SetInt ("MaxHpLv", MaxHpLv);
		PlayerPrefs.SetInt ("MaxSdLv", MaxSdLv);
		PlayerPrefs.SetInt ("CriticalRateLv", CriticalRateLv);
		PlayerPrefs.SetInt ("CriticalDmgLv", CriticalDmgLv);
		PlayerPrefs.SetInt ("BloodSuckLv", BloodSuckLv);
		PlayerPrefs.SetInt ("DodgeRateLv", DodgeRateLv);
		PlayerPrefs.SetString ("DoubleCoinTime", DoubleCoinTime);
		PlayerPrefs.SetString ("QuickProgressTime", QuickProgressTime);
		PlayerPrefs.SetString ("StrongShieldTime", StrongShieldTime);
		PlayerPrefs2.SetBool("DoubleCoinIsOn", DoubleCoinIsOn);
		PlayerPrefs2.SetBool("QuickProgressIsOn", QuickProgressIsOn);
		PlayerPrefs2.SetBool("StrongShieldIsOn", StrongShieldIsOn);
		PlayerPrefs.SetString ("AdTime", AdTime);
		PlayerPrefs.SetInt ("TreasureBird", TreasureBird);
		PlayerPrefs.SetInt ("TreasureDog", TreasureDog);
		PlayerPrefs.SetInt ("TreasureGoldHead", TreasureGoldHead);
		PlayerPrefs.SetInt ("TreasureMetalBody", TreasureMetalBody);
		PlayerPrefs.SetInt ("TreasureGMV", TreasureGMV);
		PlayerPrefs.SetInt ("TreasurePinkBoots", TreasurePinkBoots);
		PlayerPrefs.SetInt ("TreasureMagicStick", TreasureMagicStick);
		PlayerPrefs.SetInt ("TreasureFinalHead", TreasureFinalHead);
		PlayerPrefs.SetInt ("TreasureFinalSword", TreasureFinalSword);
		PlayerPrefs.SetInt ("Mob10", Mob10);
		PlayerPrefs.SetInt ("Mob100", Mob100);
		PlayerPrefs.SetInt ("Potion10", Potion10);
		PlayerPrefs.SetInt ("Fire10", Fire10);
		PlayerPrefs.SetInt ("ScreenshotShare", ScreenshotShare);
		PlayerPrefs.SetInt ("WatchAd5", WatchAd5);
		PlayerPrefs.SetInt ("BuyItem", BuyItem);
		PlayerPrefs.SetInt ("Trophy", Trophy);
		PlayerPrefs.SetString ("CouponCode", CouponCode);
		PlayerPrefs.SetString ("CouponCodeEx", CouponCodeEx);
		PlayerPrefs2.SetBool("HeavyUserResetII", HeavyUserResetII);
	}


	// dungeon play
	public void ReceiveDamageByMob(bool isBoss = false)
	{
		int damage = 0;
		// Defense plus 3 per shield level, then raised by 10% per TreasureMetalBody. For example,
		// Defense 8, ShieldLv 2 and TreasureMetalBody 1 give def 14 and treasureDef (int)(1.1 ×
		// 14) = 15.
		int def = Defense + ShieldLv * 3;
		int treasureDef = (int)((0.1f*TreasureMetalBody+1f) * def);
		// These initial values apply only when whichDungeon is outside 0 to 5. In that case a
		// non-boss hit also skips the second switch and keeps damage 0, which then becomes a
		// random value below.
		int mobDmgBase = 21;
		int bossDmgBase = 121;
		switch (StagePlayUIManager.whichDungeon) {
		case 0:
			mobDmgBase = 21;
			bossDmgBase = 191;
			break;
		case 1:
			mobDmgBase = 55;
			bossDmgBase = 398;
			break;
		case 2:
			mobDmgBase = 105;
			bossDmgBase = 671;
			break;
		case 3:
			mobDmgBase = 255;
			bossDmgBase = 980;
			break;
		case 4:
			mobDmgBase = 599;
			bossDmgBase = 1899;
			break;
		case 5:
			// In dungeon 5, mob damage scales with the player's own sword level and offense.
			mobDmgBase = PlayerPrefsManager.Instance.SwordLv * 8 + PlayerPrefsManager.Instance.Offense/2;
			bossDmgBase = 999;
			break;
		}
        if (isBoss)
        {
            damage = bossDmgBase - treasureDef;
        }
        else
        {
            switch (StagePlayUIManager.whichDungeon)
            {
                case 0:
                    // Mob damage grows with progress on that dungeon's map, and the divisor
                    // shrinks in later dungeons. For example, MapLocation 70 in dungeon 0 adds 70
                    // / 7 = 10, using integer division.
                    damage = mobDmgBase + PlayerPrefsManager.Instance.MapLocation / 7 - treasureDef;
                    break;
                case 1:
                    damage = mobDmgBase + PlayerPrefsManager.Instance.MapLocation2 / 5 - treasureDef;
                    break;
                case 2:
                    damage = mobDmgBase + PlayerPrefsManager.Instance.MapLocation3 / 3 - treasureDef;
                    break;
                case 3:
                    damage = mobDmgBase + PlayerPrefsManager.Instance.MapLocation4 / 2 - treasureDef;
                    break;
                case 4:
                    damage = mobDmgBase + PlayerPrefsManager.Instance.MapLocation5 / 1 - treasureDef;
                    break;
                case 5:
                    damage = mobDmgBase + PlayerPrefsManager.Instance.MapLocation6 / 1 - treasureDef;
                    break;
            }
        }
		// Any result under 10, including negatives from high defense, is replaced by a random 1 to
		// 9, because the int overload of Range excludes its maximum.
		if (damage < 10)
		{
			damage = UnityEngine.Random.Range(1, 10);
		}
		// Dodge chance in percent is 3 per DodgeRateLv plus 1 per BootsLv. A dodged hit still
		// reaches showGetDMG, as 0.
		if (UnityEngine.Random.Range(0, 100) < DodgeRateLv * 3 + BootsLv * 1)
		{
			damage = 0;
		}
		Singleton<AHL>.Instance.showGetDMG(damage);
		// The shield absorbs first, with Sd * SdMax as its current points. If it covers the hit,
		// only Sd drops. For example, SdMax 150, Sd 0.5 and damage 30 leave Sd at 0.3.
		if (Sd * SdMax >= damage)
		{
			Sd -= (float)damage/(float)SdMax;
		}
		else
		{
			// Only the damage beyond the remaining shield points reaches Hp, converted to a
			// fraction of HpMax. The shield is then set to 0 at the end of this branch.
			Hp -= (damage - Sd * SdMax) / HpMax;
			// Lifesteal heals 3% per BloodSuckLv of Offense plus 10 per SwordLv, as a fraction of
			// HpMax, and only on hits that exceed the shield. For example, BloodSuckLv 2, Offense
			// 50 and SwordLv 1 heal 0.06 × 60 = 3.6 points.
			float heal = (BloodSuckLv * 0.03f) * (Offense + SwordLv * 10) / HpMax;
			if (BloodSuckLv > 0)
			{
				float bleedingHp = (BloodSuckLv * 0.03f) * (Offense + SwordLv * 10);
				Singleton<AHL>.Instance.showBloodSuck((int)bleedingHp);
			}
			// The heal is capped so Hp stays at or below 1. It is applied before the death check,
			// so a heal can keep Hp above 0.
			if (Hp + heal <= 1)
				Hp += heal;
			else
				Hp = 1;

			// On death, Hp is clamped to 0, the game-over panel is shown straight away, and
			// timeScale 0 freezes scaled time.
			if (Hp <= 0)
			{
				Hp = 0;
				Singleton<StagePlayUIManager>.Instance.PlayerDie();
				Singleton<StagePlayUIManager>.Instance.TogglePanelGameOver(true);
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.GAMEOVER_VOICE);
				Time.timeScale = 0;
			}
			Sd = 0;
		}
	}

	IEnumerator GameOverInSeconds()
	{
		// WaitForSeconds counts scaled time, so this wait does not finish while timeScale is 0.
		yield return new WaitForSeconds(1.0f);
		Singleton<StagePlayUIManager>.Instance.TogglePanelGameOver(true);
		Time.timeScale = 0;
	}

	// prefs control
	public void LevelUpStats()
	{
		// HP
		HpMax += 82;
		// SD
		SdMax += 4;
		// Levelling refills the shield but not Hp. The 82 and 4 added above match the per-level
		// terms in Awake's HpMax and SdMax formulas.
		Sd = 1;
		// These three stats are recomputed from Lv rather than incremented, so Lv must already
		// hold the new level. For example, Lv 5 gives Offense 62, Magic 31 and Defense 12.
		Offense = 3 * Lv + 47;
		Magic = 2 * Lv + 21;
		Defense = 2 * Lv + 2;
	}

	/// <summary>
	/// Fixed add and xor constants for the encoding used on the stored ints.
	/// </summary>
	private const int KEY_A = 19;
	private const int KEY_B = 94;

	/// <summary>
	/// Adds KEY_A and then xors with KEY_B; DecryptInt undoes the steps in reverse order. For
	/// example, 25 encodes to (25 + 19) ^ 94 = 44 ^ 94 = 114, and 114 decodes to (114 ^ 94) - 19 =
	/// 44 - 19 = 25.
	/// </summary>
	private int EncryptInt(int value)
	{
		return ((value + KEY_A) ^ KEY_B);
	}

	private int DecryptInt(int value)
	{
		return ((value ^ KEY_B) - KEY_A);
	}

	private void OnDestroy()
	{
		// Every persisted property is written whenever this object is destroyed.
		SavePrefs ();
	}
}
