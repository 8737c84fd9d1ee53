/*
 * Flings a bonus coin with a random small velocity, plays the pickup sound, then each frame slides
 * it straight toward a fixed screen point at a speed chosen between 2 and 5 units per second.
 */
using UnityEngine;

public class BigCoin : MonoBehaviour 
{
  Rigidbody2D body2d;

  [SerializeField]
  Vector2 horizonal = new Vector2(-0.25f, 0.25f);
  [SerializeField]
  Vector2 vertical = new Vector2(0.3f, 0.5f);

  // coin flying towards goGoldCoin
  Vector3 target = new Vector3(1.6f, 1f, 0);
  float speed = 3f;

  void Awake()
  {
    body2d = GetComponent<Rigidbody2D>();
  }

  void Start()
  {
    body2d.velocity = new Vector2(Random.Range(horizonal.x, horizonal.y), Random.Range(vertical.x, vertical.y));
    Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET, false);
    // Replaces the default of 3 before the first Update, so coins spawned together spread out as
    // they fly.
    speed = Random.Range(2f, 5f);
  }

  void Update()
  {
    transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
  }


}
