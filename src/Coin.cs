using UnityEngine;

public class Coin : MonoBehaviour, IRecycle
{
  Rigidbody2D body2d;
  bool begin;

  [SerializeField]
  Vector2 horizonal = new Vector2(-0.25f, 0.25f);
  [SerializeField]
  Vector2 vertical = new Vector2(0.3f, 0.5f);

  // coin flying towards goGoldCoin
  Vector3 target = new Vector3(1.6f, 1f, 0);
  float speed = 5f;

  void Awake()
  {
    body2d = GetComponent<Rigidbody2D>();
  }

  // Use this for initialization
  void Start () 
  {
    body2d.velocity = new Vector2(Random.Range(horizonal.x, horizonal.y), Random.Range(vertical.x, vertical.y));
    Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET, false);
  }

  /// <summary>
  /// Coins stay under physics until they touch the ground, and only then home on the counter.
  /// </summary>
  void OnCollisionEnter2D(Collision2D other)
  {
    if (other.gameObject.name.Equals("Boundary Ground"))
    {
      begin = true;
    }
  }

  void Update()
  {
    if (begin)
    {
      transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
    }
  }

  /// <summary>
  /// A coin taken again from its pool drops under physics until it touches the ground, as a new one.
  /// </summary>
  public void Restart()
  {
    begin = false;
  }

  public void Shutdown()
  {
  }
}
