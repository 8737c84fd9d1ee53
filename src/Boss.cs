/*
 * Drives the boss's body: touch and skill hits work out damage from the player's saved stats and
 * pass it to BossHpBar on the same object, and also set a knock-back flag. Update uses up that
 * flag once as an impulse and, at other times, keeps the boss walking left.
 */
using UnityEngine;

public class Boss : MonoBehaviour 
{
  Rigidbody2D body2d;
  public float speed = 0.5f;
  float movingSpeed = 0.75f;
  bool toBound;
  bool toSmallBound;

  // Use this for initialization
  void Start () 
  {
    body2d = GetComponent<Rigidbody2D>();
  }

  /// <summary>
  /// A player body touching the boss counts as a physical hit worth Offense + SwordLv*10, e.g.
  /// Offense 20 and SwordLv 3 give 50, which BossHpBar may raise further with a critical.
  /// </summary>
  void OnCollisionEnter2D(Collision2D other)
  {
    if (other.gameObject.tag.Equals("Player"))
    {
      float plusDamage = (Singleton<PlayerPrefsManager>.Instance.Offense)
        + (Singleton<PlayerPrefsManager>.Instance.SwordLv * 10);
      gameObject.GetComponent<BossHpBar>().Hit(plusDamage, true);

      // Only flags the knock-back; the impulse is applied in the next Update so the physics call
      // stays outside the collision callback.
      toBound = true;
    } 
  }

  /// <summary>
  /// Skill and bomb hits use base = Magic + HelmetLv*5. SkillA adds base*2 + SkillALevel*5, e.g.
  /// base 30, level 2 gives 70. SkillB uses base*1 + SkillBLevel*5, SkillC uses base*0.8 +
  /// SkillCLevel*5, and BigBomb uses base*10 + Lv*30.
  /// </summary>
  void OnTriggerEnter2D(Collider2D other)
  {
    if (other.gameObject.tag.Equals("SkillA"))
    {
      float plusDamage = (Singleton<PlayerPrefsManager>.Instance.Magic)
        + (Singleton<PlayerPrefsManager>.Instance.HelmetLv * 5);
      float plusDamage2 = plusDamage * 2f 
        + (Singleton<PlayerPrefsManager>.Instance.SkillALevel * 5);
      gameObject.GetComponent<BossHpBar>().Hit(plusDamage2);

      toBound = true;
    } else if (other.gameObject.tag.Equals("SkillB")) {
      float plusDamage = (Singleton<PlayerPrefsManager>.Instance.Magic)
        + (Singleton<PlayerPrefsManager>.Instance.HelmetLv * 5);
      float plusDamage2 = plusDamage * 1f 
        + (Singleton<PlayerPrefsManager>.Instance.SkillBLevel * 5);
      gameObject.GetComponent<BossHpBar>().Hit(plusDamage2);

      // Skill B, Skill C and big bomb hits set the smaller, upward-only knock-back instead of the
      // full one.
      toSmallBound = true;
    } else if (other.gameObject.tag.Equals("SkillC")) {
      float plusDamage = (Singleton<PlayerPrefsManager>.Instance.Magic)
        + (Singleton<PlayerPrefsManager>.Instance.HelmetLv * 5);
      float plusDamage2 = plusDamage * 0.8f 
        + (Singleton<PlayerPrefsManager>.Instance.SkillCLevel* 5);
      gameObject.GetComponent<BossHpBar>().Hit(plusDamage2);

      toSmallBound = true;
    } else if (other.gameObject.tag.Equals("BigBomb")) {
      float plusDamage = (Singleton<PlayerPrefsManager>.Instance.Magic)
        + (Singleton<PlayerPrefsManager>.Instance.HelmetLv * 5);
      float plusDamage2 = plusDamage * 10f 
        + (Singleton<PlayerPrefsManager>.Instance.Lv * 30);
      gameObject.GetComponent<BossHpBar>().Hit(plusDamage2);

      toSmallBound = true;
    } 
  }

  void Update()
  {
    if (toBound)
    {
      // With speed 0.5 this pushes right by 2.5 to 3.5 and up by 0.5 to 2; if both flags are set
      // in one frame this branch wins and the small bounce waits a frame.
      body2d.AddForce(new Vector2(Random.Range(speed * 5 , speed * 7), 
            Random.Range(speed * 1, speed * 4)), ForceMode2D.Impulse);
      toBound = false;
    } else if (toSmallBound) {
      body2d.AddForce(new Vector2(0, Random.Range(speed * 1, speed * 4)), ForceMode2D.Impulse);
      toSmallBound = false;
    } else if (body2d.velocity.x < 0.1f) {
      body2d.velocity = new Vector2(-1f * movingSpeed, 0);
    }
  }
}
