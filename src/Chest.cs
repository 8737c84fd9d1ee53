/*
 * Flies a chest leftward in a zigzag between two heights while the stage is playing. A first touch
 * within 0.35 units of its centre breaks it into coins and, depending on a roll, a gem, potion or
 * bomb. A chest that passes the left edge is removed.
 */
using UnityEngine;

public class Chest : MonoBehaviour 
{
  public GameObject goCoin;
  public GameObject goGem;
  public GameObject goPotion;
  public GameObject goBomb;

  int dropNumbers;

   Vector3 pos;
   Vector3 posWorld;

   int rand;
   bool isGem;
   bool isPotion;
   bool isBomb;

  void Update()
  {
    // Bounces between y -0.15 and 0.56: below the floor it heads up-left, above the ceiling
    // down-left.
    if (transform.position.y < -0.15f)
    {
      movingVector = LeftUp;
    } else if (transform.position.y > 0.56f) {
      movingVector = LeftDown;
    }

    if (Singleton<StagePlayUIManager>.Instance.inSceneGamePlaying)
    {
      transform.Translate(movingVector * Time.fixedDeltaTime * speed);
    }

    if (Input.touchCount > 0)
    {
      Touch touch = Input.touches[0];

      if (touch.phase == TouchPhase.Began)
      {
        pos = touch.position;
        // The touch point is mapped to the world 10 units in front of the camera before it is
        // checked against the chest's square hit box.
        pos.z = 10f;
        posWorld = Camera.main.ScreenToWorldPoint (pos);

        if(transform.position.x - offset < posWorld.x
            && posWorld.x < transform.position.x + offset)
        {
          if (transform.position.y - offset < posWorld.y 
              && posWorld.y < transform.position.y + offset)
          {
            GenerateGO();
          }
        }
      }
    }

    if (transform.position.x < -0.9f)
    {
      GameObjectUtil.Destroy(gameObject);
    }

  }

  void GenerateGO()
  {
    Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.HIT_POT);
    GameObjectUtil.Destroy(gameObject);

    Vector3 pos = gameObject.transform.position;

    // The roll of 0 to 99 picks one extra item: 0 to 29 a gem, 30 to 59 a potion, 60 to 89 a bomb,
    // and 90 to 99 coins only.
    rand = Random.Range(0, 100);

    // The bound is drawn again on each pass, so at least 10 and fewer than 20 coins come out.
    for(int i = 0; i < Random.Range(10, 20); i++)
    {
      GameObjectUtil.Instantiate(goCoin, pos);
    }

    if (0 <= rand && rand <= 29)
    {
      GameObjectUtil.Instantiate(goGem, pos);
    }
    if (30 <= rand && rand <= 59)
    {
      GameObjectUtil.Instantiate(goPotion, pos);
    }
    if (60 <= rand && rand <= 89)
    {
      GameObjectUtil.Instantiate(goBomb, pos);
    }
  }

  [SerializeField]
    float speed = 0.4f;

  float offset = 0.35f;
  Vector3 LeftUp = new Vector3(-1f, 1f, 0f);
  Vector3 LeftDown = new Vector3(-1f, -1f, 0f);
  Vector3 movingVector = new Vector3(-1f, 1f, 0f);

}
