/*
 * Scales a UI object open with a tween each time it is enabled, and collapses it again when it is
 * disabled. ShowPopup starts a TweenScale toward full size after startDelay. The curve rises to
 * 1.2 at 70% of the duration, then settles at 1. HidePopup sets the scale to zero and deactivates
 * the object.
 */
#region Usings

using UnityEngine;

#endregion

public class Popup : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private float duration = 0.2f;
    
    [SerializeField]
    private float startDelay = 0.2f;

    private Vector3 scaleTo = new Vector3(1.0f, 1.0f, 1.0f);

    private AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(0.7f, 1.2f, 1f, 1f), new Keyframe(1, 1, 1, 0));

    public bool isBoundceIn;

    #endregion

    #region Methods

    private void OnEnable()
    {
        ShowPopup();
    }

    private void OnDisable()
    {
        HidePopup();
    }

    private void ShowPopup()
    {
        TweenScale ts = TweenScale.Begin(gameObject, duration, scaleTo);
        ts.duration = duration;
        ts.delay = startDelay;

        if (isBoundceIn)
        {
            // BounceIn is set only when isBoundceIn is true; otherwise the tween keeps whatever
            // method Begin gave it.
            ts.method = UITweener.Method.BounceIn;
        }

        ts.animationCurve = animationCurve;
    }

    private void HidePopup()
    {
        gameObject.transform.localScale = Vector3.zero;
        NGUITools.SetActive(gameObject, false);
    }

    #endregion
}
