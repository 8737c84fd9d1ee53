/*
 * Holds the boss's health and settles every hit on it: Start sets the maximum HP from the chosen
 * dungeon, and Hit applies treasure and critical multipliers, shrinks the bar and shows the damage
 * number. At zero HP it grants XP, a trophy and drops, and resets that dungeon's map progress. It
 * also awards one of two treasures and opens the stage-complete panel. Boss calls Hit with the
 * damage, and this file reads StagePlayUIManager.whichDungeon for both the HP and the rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BossHpBar : MonoBehaviour 
{
  float hp;
  public float HP
  {
    get
    {
      return hp;
    }
  }

  float maxHp;
  float rest;
  Image hpBar;
  public GameObject goHpBar;
  public GameObject goCoin;
  public GameObject goGem;
  public GameObject goVanish;
  public GameObject goHit;

  void Start()
  {
    hpBar = goHpBar.GetComponent<Image>();

    // A dungeon index outside 0 to 4 keeps this first-dungeon value.
    int initHp = 15350;
    switch (StagePlayUIManager.whichDungeon)
    {
      case 0:
        initHp = 15350;
        break;
      case 1:
        initHp = 43250;
        break;
      case 2:
        initHp = 126960;
        break;
      case 3:
        initHp = 316960;
        break;
      case 4:
        initHp = 726960;
        break;
    }
    hp = initHp;
    // maxHp is fixed here and divides hp in every Hit to give the bar's fill.
    maxHp = hp;
  }

  public void Hit(float damage, bool isPhysicalAttack = false)
  {
    // Critical chance in percent is GlovesLv + 3*CriticalRateLv, e.g. GlovesLv 2 and
    // CriticalRateLv 4 give 14, compared against a roll of 0 to 99.
    int addCritPercent = Singleton<PlayerPrefsManager>.Instance.GlovesLv
      + 3 * Singleton<PlayerPrefsManager>.Instance.CriticalRateLv;
    // Critical multiplier is 1 + 0.3 per CriticalDmgLv, e.g. level 2 gives 1.6.
    float addCritDmgPercent = Singleton<PlayerPrefsManager>.Instance.CriticalDmgLv * 0.3f + 1;

    // Every hit clears IsGamePlaying, and ChestSpawner checks that flag before it drops a chest.
    Singleton<PlayerPrefsManager>.Instance.IsGamePlaying = false;

    if (isPhysicalAttack)
    {
      // 마리던1에서는 물리공격일때만, 치명타 적용
      // 폭룡검, 물리공격 데미지, UI가 치명, 대박
      if (Singleton<PlayerPrefsManager>.Instance.TreasureDog > 0) // 테미돌 여신의 목걸이
      {
        // Each TreasureDog adds 10 percent to physical damage, e.g. 3 of them turn 50 into 65,
        // before any critical.
        damage *= 0.1f * Singleton<PlayerPrefsManager>.Instance.TreasureDog + 1;
      }

      if (Random.Range(0, 100) < addCritPercent)
      {
        // At CriticalDmgLv 0 the multiplier would be 1, so a critical is raised to 1.1 to still
        // add damage.
        if (addCritDmgPercent == 1f)
        {
          addCritDmgPercent = 1.1f;
        }
        damage *= addCritDmgPercent;
        Singleton<AHL>.Instance.showCritical(gameObject.transform.position);
      }

      hp -= damage;
    } else {
      // Skill and bomb damage gains 10 percent per TreasureMagicStick; with none the factor is
      // exactly 1.
      damage *= 0.1f * Singleton<PlayerPrefsManager>.Instance.TreasureMagicStick + 1;
      hp -= damage;
    }

    rest = (hp / maxHp);

    // Only the x scale follows the health ratio, so the bar shrinks toward its pivot as rest
    // falls.
    hpBar.transform.localScale = new Vector3(rest, hpBar.transform.localScale.y, hpBar.transform.localScale.z);
    Singleton<AHL>.Instance.showAttackDMG((int)damage, gameObject.transform.position);

    if (!isPhysicalAttack)
    {
      Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.MOB_SKILL_DAMAGED);
    }

    // Death is checked on the ratio, so any hit that takes hp to zero or below ends the fight.
    if (rest <= 0f)
    {
      GameObjectUtil.Destroy(gameObject);
      Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BAAM);

      // boss dead!
      // 보스 죽이면 롤드컵 트로피 1개 획득. 트로피 쌓여 있으면 캐쉬/골드 레이트 부스트함.
      float addedXp = 0.3f;
      Singleton<PlayerPrefsManager>.Instance.Xp += addedXp;
      Singleton<PlayerPrefsManager>.Instance.Trophy++;

      // Achievements fire only on the hit that makes the count exactly 3 or exactly 5.
      if (Singleton<PlayerPrefsManager>.Instance.Trophy == 3)
      {
        GPGS.RevealAchievement(GPGS.QUESTNAME.TROPHY3, 100f);
      } else if (Singleton<PlayerPrefsManager>.Instance.Trophy == 5) {
        GPGS.RevealAchievement(GPGS.QUESTNAME.TROPHY5, 100f);
      }

      // Resets only the killed dungeon's progress, which HudMap reads to fill its gauge.
      switch (StagePlayUIManager.whichDungeon)
      {
          case 0:
            Singleton<PlayerPrefsManager>.Instance.MapLocation = 0;
            break;
          case 1:
            Singleton<PlayerPrefsManager>.Instance.MapLocation2 = 0;
            break;
          case 2:
            Singleton<PlayerPrefsManager>.Instance.MapLocation3 = 0;
            break;
          case 3:
            Singleton<PlayerPrefsManager>.Instance.MapLocation4 = 0;
            break;
          case 4:
            Singleton<PlayerPrefsManager>.Instance.MapLocation5 = 0;
            break;
      }

      GameObjectUtil.Instantiate(goVanish, gameObject.transform.position);

      // The bound is drawn again on each pass, so the loop stops at the first draw not above i; it
      // always spawns at least 50 and fewer than 100 coins.
      for(int i = 0; i < Random.Range(50, 100); i++)
      {
        GameObjectUtil.Instantiate(goCoin, gameObject.transform.position);
      }

      // 획득 가능한 잼 수량 보상 정산
      int gemNumber = Random.Range(10, 21);
      // Gems shrink with level: 10 to 20 are divided by Lv/20 + 1 and then one more is added, e.g.
      // 15 at Lv 45 gives 15/3 + 1 = 6.
      int recalc = Singleton<PlayerPrefsManager>.Instance.Lv / 20 + 1;
      gemNumber /= recalc;
      for(int i = 0; i < gemNumber + 1; i++)
      {
        GameObjectUtil.Instantiate(goGem, gameObject.transform.position);
      }

      Singleton<PlayerPrefsManager>.Instance.IsRewarded = true;

      // 얻을 수 있는 트레저 정산
      switch (StagePlayUIManager.whichDungeon)
      {
        case 0:
          if(Singleton<PlayerPrefsManager>.Instance.TreasureDog >= Singleton<PlayerPrefsManager>.Instance.TreasureBird)
          {
            StageRewardLangManager.currentTreasure = 1;
            Singleton<PlayerPrefsManager>.Instance.TreasureBird++;
          }
          else
          {
            StageRewardLangManager.currentTreasure = 0;
            Singleton<PlayerPrefsManager>.Instance.TreasureDog++;
          }
          break;
        case 1:
          if (Singleton<PlayerPrefsManager>.Instance.TreasureMetalBody >= Singleton<PlayerPrefsManager>.Instance.TreasureGoldHead)
          {
            StageRewardLangManager.currentTreasure = 2;
            Singleton<PlayerPrefsManager>.Instance.TreasureGoldHead++;
          }
          else
          {
            StageRewardLangManager.currentTreasure = 3;
            Singleton<PlayerPrefsManager>.Instance.TreasureMetalBody += 1;
          }
          break;
        case 2:
          if (Singleton<PlayerPrefsManager>.Instance.TreasureMetalBody >= Singleton<PlayerPrefsManager>.Instance.TreasureMagicStick)
          {
            StageRewardLangManager.currentTreasure = 4;
            Singleton<PlayerPrefsManager>.Instance.TreasureMagicStick += 1;
          }
          else
          {
            StageRewardLangManager.currentTreasure = 3;
            Singleton<PlayerPrefsManager>.Instance.TreasureMetalBody += 1;
          }
          break;
        case 3:
          if (Singleton<PlayerPrefsManager>.Instance.TreasureMagicStick >= Singleton<PlayerPrefsManager>.Instance.TreasurePinkBoots)
          {
            StageRewardLangManager.currentTreasure = 5;
            Singleton<PlayerPrefsManager>.Instance.TreasurePinkBoots++;
          }
          else
          {
            StageRewardLangManager.currentTreasure = 4;
            Singleton<PlayerPrefsManager>.Instance.TreasureMagicStick += 1;
          }
          break;
        case 4:
          if (Singleton<PlayerPrefsManager>.Instance.TreasureFinalHead >= Singleton<PlayerPrefsManager>.Instance.TreasureFinalSword)
          {
            StageRewardLangManager.currentTreasure = 6;
            Singleton<PlayerPrefsManager>.Instance.TreasureFinalSword++;
          }
          else
          {
            StageRewardLangManager.currentTreasure = 7;
            Singleton<PlayerPrefsManager>.Instance.TreasureFinalHead++;
          }
          break;
      }

      // Opens the completion panel on the killing hit itself.
      Singleton<StagePlayUIManager>.Instance.TogglePanelComplete(true);

    } else {
      // A hit that leaves the boss alive only spawns the hit effect.
      GameObjectUtil.Instantiate(goHit, gameObject.transform.position);
    }
  }

  /// <summary>
  /// Waits one second and then opens the same completion panel Hit opens on death.
  /// </summary>
  IEnumerator PanelCompleteInSeconds() 
  {
    yield return new WaitForSeconds(1f);

    Singleton<StagePlayUIManager>.Instance.TogglePanelComplete(true);
  }
}
