/*
 * When a collider tagged Ball enters this trigger, plays the chimes sound and shrinks that ball to
 * 0.7 scale.
 */
using UnityEngine;

public class DropChecker : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Ball"))
        {
            AudioManager.Instance.Play(AudioManager.AudioTag.CHIMES);

            other.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        }
    }
}
