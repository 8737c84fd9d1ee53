/*
 * Removes its own object through GameObjectUtil.Destroy after delay seconds, two by default.
 */
using UnityEngine;
using System.Collections;

public class EffectAutoHide : MonoBehaviour 
{
  /// <summary>
  /// Read once when Start begins the wait, so later changes do not alter a running timer.
  /// </summary>
  public float delay = 2.0f;

  void Start()
  {
    StartCoroutine (DieInAMinute ());
  }

  IEnumerator DieInAMinute()
  {
    yield return new WaitForSeconds(delay);
    GameObjectUtil.Destroy(gameObject);
  }
}
