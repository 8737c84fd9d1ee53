/*
 * Moves a picked-up bomb toward a fixed point and, once it lands exactly there, removes it, adds
 * one bomb to the stage count, spawns the gain effect and plays the pickup sound.
 */
using UnityEngine;

public class Bomb : MonoBehaviour 
{
  // 보유 중인 총 폭탄 수량 +1

  public GameObject goGainEffect;

  Vector3 target = new Vector3(-1.23f, -0.48f, 0);
  float speed = 3f;

  void Update()
  {
    transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

    // MoveTowards stops exactly on the target, so this exact comparison does come true on the
    // final frame.
    if (transform.position == target)
    {
      GameObjectUtil.Destroy(gameObject);

      Singleton<StagePlayUIManager>.Instance.AddBomb(1);
      GameObjectUtil.Instantiate(goGainEffect, target);
      Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET, false);
    }
  }
}
