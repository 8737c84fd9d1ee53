/*
 * On Start, tweens the object back and forth in ping-pong style between 10 units left and 10 units
 * right of its starting x, with a duration of 1.
 */
using UnityEngine;

public class StepperTween : MonoBehaviour
{
    private TweenPosition tween;

    private Vector3 pos, pos2;

    void Start()
    {
        pos = gameObject.transform.position;
        pos.x -= 10.0f;
        pos2 = gameObject.transform.position;
        pos2.x += 10.0f;

        tween = TweenPosition.Begin(gameObject, 1, transform.position);
        tween.from = pos;
        tween.to = pos2;
        tween.style = UITweener.Style.PingPong;
    }
}
