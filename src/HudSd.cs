/*
 * Keeps the SD gauge and its "current/max" label in step with the saved Sd, redrawing only on the
 * first frame and when Sd changes.
 */
using UnityEngine;

public class HudSd : MonoBehaviour 
{ 
  UIProgressBar sdBar;
  UILabel lblSdBar;
  int maxSd;
  float currentSd = -1f;
  bool isFirst = true;

  void Start()
  {
    lblSdBar = GameObject.Find ("Label SD").GetComponent<UILabel>();
    sdBar = GameObject.Find ("Sprite SD Bar").GetComponent<UIProgressBar>();
  }

  void Update()
  {
    if (currentSd != Singleton<PlayerPrefsManager>.Instance.Sd || isFirst)
    {
      isFirst = false;
      currentSd = Singleton<PlayerPrefsManager>.Instance.Sd;
      // The maximum is SdMax + 45 per MaxSdLv + 5 per VestLv, e.g. 100 + 2*45 + 3*5 = 205.
      maxSd = Singleton<PlayerPrefsManager>.Instance.SdMax
            + Singleton<PlayerPrefsManager>.Instance.MaxSdLv * 45
            + Singleton<PlayerPrefsManager>.Instance.VestLv * 5;
      sdBar.value = currentSd;
      // Sd is a fraction, so 0.4 of 205 shows "82/205".
      lblSdBar.text = string.Format("{0}/{1}", CalcProgressValue.FloatToValue(currentSd, maxSd), maxSd);
    }
  }
}
