// Stand-in for NGUI's widgets and controls (UIWidget, UILabel, UISprite, UIButton, UIToggle,
// UIProgressBar, UIRoot) and NGUITools.SetActive: they keep what is set on them; nothing is drawn.
// A click flips a UIToggle, as in NGUI.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    Color mColor = Color.white;
    public Color color { get { return mColor; } set { mColor = value; } }
}

public class UILabel : UIWidget
{
    string mText = "";
    // As NGUI: a null text is kept as "".
    public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
    string mSpriteName = "";
    float mFillAmount = 1f;
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Math.Clamp(value, 0f, 1f); } }
}

public class UIButton : MonoBehaviour
{
    // NGUI turns the button's collider on and off; here a flag stands in for the collider.
    bool mColliderEnabled = true;
    public bool isEnabled
    {
        get { return enabled && mColliderEnabled; }
        set { mColliderEnabled = value; }
    }
}

public class UIToggle : MonoBehaviour
{
    // NGUI: toggles that share a group other than 0 act as radio buttons.
    public int group;
    bool mIsActive; // NGUI: startsActive is false unless set
    public bool value { get { return mIsActive; } set { mIsActive = value; } }

    // A click flips a lone toggle; in a group it turns this one on and the group's other active toggles off.
    void OnClick()
    {
        if (group == 0) { value = !value; return; }
        foreach (GameObject go in Engine.World())
        {
            UIToggle other = go.GetComponent<UIToggle>();
            if (other != null && other.group == group && go.activeInHierarchy) other.value = false;
        }
        value = true;
    }
}

public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;
    public float value { get { return mValue; } set { mValue = Math.Clamp(value, 0f, 1f); } }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }
}
