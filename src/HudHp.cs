/*
 * Keeps the HP gauge and its "current/max" label in step with the saved Hp, redrawing only on the
 * first frame and when Hp changes.
 */
using UnityEngine;

public class HudHp : MonoBehaviour 
{ 
  UIProgressBar hpBar;
  UILabel lblHpBar;
  int maxHp;
  /// <summary>
  /// -1 together with isFirst forces a draw on the first frame whatever Hp is.
  /// </summary>
  float currentHp = -1f;
  bool isFirst = true;

  void Start()
  {
    lblHpBar = GameObject.Find ("Label HP").GetComponent<UILabel>();
    hpBar = GameObject.Find ("Sprite HP Bar").GetComponent<UIProgressBar>();
  }

  void Update()
  {
    if (currentHp != Singleton<PlayerPrefsManager>.Instance.Hp || isFirst)
    {
      isFirst = false;
      currentHp = Singleton<PlayerPrefsManager>.Instance.Hp;
      // Maximum health is HpMax, which already holds MaxHpLv*45 and TreasureBird*300.
      maxHp = Singleton<PlayerPrefsManager>.Instance.HpMax;
      // Hp is used as a 0-to-1 fraction, so the label multiplies it back out, e.g. 0.5 with
      // maximum 300 shows "150/300".
      hpBar.value = currentHp;
      lblHpBar.text = string.Format("{0}/{1}", CalcProgressValue.FloatToValue(currentHp, maxHp), maxHp);
    }
  }
}
