/*
 * Sweeps this object rightward from its start point when CollectMoney is called, stopping the
 * button sound once it passes x 2 and ending the sweep at x 2.2.
 */
using UnityEngine;

public class Dozer : MonoBehaviour
{
  public GameObject goPlus1;
  public GameObject goPlus1Diamond;
  public GameObject goMult10;
  public GameObject goMult100;
  public GameObject goMult1000;

  bool isOn;
  bool isLocked;

  Vector3 startPos;

  [SerializeField]
    float speed = 0.4f;

  void Start()
  {
    startPos = gameObject.transform.position;
  }

  public void CollectMoney()
  {
    // isLocked blocks a new sweep until the current one reaches x 2.2, so repeated taps do not
    // restart it.
    if (!isLocked)
    {
      gameObject.transform.position = startPos;
      isLocked = true;
      isOn = true;
      Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.BUTTON, true);
    }
  }

  void FixedUpdate()
  {
    if (isOn)
    {
      gameObject.transform.Translate(Vector3.right * Time.fixedDeltaTime * speed);

      if (gameObject.transform.position.x >= 2.2)
      {

        isOn = false;
        isLocked = false;
      }

      // Runs on every step between x 2 and the stop point, not once.
      if (gameObject.transform.position.x >= 2f)
      {
        Singleton<AudioManager>.Instance.StopEffect();
      }
    }


  }

}
