/*
 * Fills the map progress gauge from the saved location of the dungeon being played, redrawing only
 * when that value changes.
 */
using UnityEngine;

public class HudMap : MonoBehaviour 
{ 
  UIProgressBar mapBar;

  float currentLocation = -1f;
  bool isFirst = true;

  void Start()
  {
    mapBar = GameObject.Find ("Sprite Gauge").GetComponent<UIProgressBar>();
  }

  void Update()
  {
    int mapLocation = 0;
    switch (StagePlayUIManager.whichDungeon)
    {
      case 0:
        mapLocation = Singleton<PlayerPrefsManager>.Instance.MapLocation;
        break;
      case 1:
        mapLocation = Singleton<PlayerPrefsManager>.Instance.MapLocation2;
        break;
      case 2:
        mapLocation = Singleton<PlayerPrefsManager>.Instance.MapLocation3;
        break;
      case 3:
        mapLocation = Singleton<PlayerPrefsManager>.Instance.MapLocation4;
        break;
      case 4:
        mapLocation = Singleton<PlayerPrefsManager>.Instance.MapLocation5;
        break;
      // Dungeon 5 and unlisted indexes leave the location at 0, so the gauge shows empty.
      case 5: // self-hidden yet
        break;
    }
    if (currentLocation != mapLocation || isFirst)
    {
      isFirst = false;
      currentLocation = mapLocation;
      // Each location step fills 0.2 percent, so 500 fills the gauge and 250 fills half.
      mapBar.value = currentLocation * 0.002f;
    }
  }
}
