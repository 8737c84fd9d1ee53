/*
 * Runs the coupon-entry screen. The typed code exists only as a label's text, which KeyInput
 * builds one character at a time and Enter checks against a fixed list of codes. An accepted code
 * either raises a stored counter or adds 30 gems. It also records its use in stored preferences,
 * so entering the same code again is refused. Results appear in a toast panel that a coroutine
 * hides after one second, and each message shown is chosen from Korean, English and Japanese text
 * by the device's system language.
 */
using UnityEngine;
using System.Collections;

public class StageCouponUIManager : Singleton<StageCouponUIManager> {

    /// <summary>
    /// These constants are declared English first, but every call passes them in the parameter
    /// order Korean, English, Japanese.
    /// </summary>
    private const string GOT_30_GEMS_ENG = "You got 30 Gems";
    private const string GOT_30_GEMS_KOR = "보석 30개 지급 완료";
    private const string GOT_30_GEMS_JPN = "ジュエリー30個支給完了";
    private const string ALREADY_USED_CODE_ENG = "You have already used this code";
    private const string ALREADY_USED_CODE_KOR = "이미 사용한 코드 입니다";
    private const string ALREADY_USED_CODE_JPN = "すでに使用したコード";

    /// <summary>
    /// Looked up once in Awake. The other methods assume these are already set.
    /// </summary>
    GameObject panelToast;
    UILabel lblCodeEntered;
    UILabel lblToast;

    /// <summary>
    /// The panel and its label are found before the panel is hidden because GameObject.Find only
    /// returns active objects. The toast panel therefore has to be active in the scene at load.
    /// Once TogglePanelToast(false) has hidden it, it could no longer be found by name.
    /// </summary>
    void Awake()
    {
        panelToast = GameObject.Find("Panel Toast");
        lblCodeEntered = GameObject.Find("Label CodeEntered").GetComponent<UILabel>();
        lblToast = GameObject.Find("Label Toast").GetComponent<UILabel>();

        TogglePanelToast(false);

        // Only the title is localized here, and other languages keep its scene text. Toast
        // messages are picked later, on each call to TogglePanelToast.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            GameObject.Find("Label Title").GetComponent<UILabel>().text = "쿠폰 코드를 입력하세요";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            GameObject.Find("Label Title").GetComponent<UILabel>().text = "クーポンコードを入力";
        }
    }

    /// <summary>
    /// Edits the label's text in place, and that text is the only copy of the typed code. Backspace
    /// drops the last character, so "AB" becomes "A". The length check stops an empty code from
    /// calling Remove(-1), which would throw. Any other call appends the letter with no length
    /// limit, and an empty letter leaves the text unchanged.
    /// </summary>
    public void KeyInput(string letter, bool isBackspace=false)
    {
        if (isBackspace)
        {
            if (lblCodeEntered.text.Length > 0)
            {
                lblCodeEntered.text = lblCodeEntered.text.Remove(lblCodeEntered.text.Length - 1);
            }
        }
        else
        {
            lblCodeEntered.text += letter;
        }
    }

    /// <summary>
    /// Compares the whole typed text exactly, case included, against each code in turn. The first
    /// match wins, and text matching no code, including an empty one, gets the invalid-code toast.
    /// </summary>
    public void Enter()
    {
        if (lblCodeEntered.text.Equals("GMV2015JTP"))
        {
            // The first code uses a counter instead of a marker letter. It is accepted only while
            // TreasureGMV is 0, raises it to 1, and adds no gems in this method.
            if (Singleton<PlayerPrefsManager>.Instance.TreasureGMV == 0)
            {
                Singleton<PlayerPrefsManager>.Instance.TreasureGMV++;
                TogglePanelToast(true, "GMV 2015 기념 아이템 지급 완료!", "GMV 2015 Special Item Applied!", "GMV 2015 Special Item Applied!");
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("MILAVIA"))
        {
            // Each gem code owns one marker letter in a stored string: CouponCode for the next
            // five codes and CouponCodeEx for the rest. A code counts as unused while its letter
            // is present. Redeeming it replaces every copy of that letter with an underscore, so
            // Contains fails from then on. For example, a CouponCode of "RED" becomes "_ED" after
            // this code, and a second try gets the already-used toast.
            if (Singleton<PlayerPrefsManager>.Instance.CouponCode.Contains("R"))
            {
                // The marker is written back before the toast and the gems, each change going
                // through its own property setter.
                Singleton<PlayerPrefsManager>.Instance.CouponCode = Singleton<PlayerPrefsManager>.Instance.CouponCode.Replace("R", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("MLD311"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCode.Contains("E"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCode = Singleton<PlayerPrefsManager>.Instance.CouponCode.Replace("E", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("ILOVEJEJU"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCode.Contains("D"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCode = Singleton<PlayerPrefsManager>.Instance.CouponCode.Replace("D", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("OKEYDOKEY"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCode.Contains("Z"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCode = Singleton<PlayerPrefsManager>.Instance.CouponCode.Replace("Z", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("SKYWALKER"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCode.Contains("A"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCode = Singleton<PlayerPrefsManager>.Instance.CouponCode.Replace("A", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("GODTEEMO"))
        {
            // From here on the markers live in CouponCodeEx, so the letters A, D and E mark
            // different codes from the same letters in CouponCode.
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("A"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("A", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("JJASON"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("B"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("B", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("CEBU"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("C"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("C", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("XTASY"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("D"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("D", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("REALREAL"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("E"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("E", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("CATHY"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("F"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("F", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("CUTYHONEY"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("G"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("G", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("TIARA"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("H"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("H", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else if (lblCodeEntered.text.Equals("ENGINNY"))
        {
            if (Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Contains("I"))
            {
                Singleton<PlayerPrefsManager>.Instance.CouponCodeEx = Singleton<PlayerPrefsManager>.Instance.CouponCodeEx.Replace("I", "_");
                TogglePanelToast(true, GOT_30_GEMS_KOR, GOT_30_GEMS_ENG, GOT_30_GEMS_JPN);
                Singleton<PlayerPrefsManager>.Instance.Gem += 30;
            }
            else
            {
                TogglePanelToast(true, ALREADY_USED_CODE_KOR, ALREADY_USED_CODE_ENG, ALREADY_USED_CODE_JPN);
            }
        }
        else
        {
            // The invalid-code messages are written inline and follow the same Korean, English,
            // Japanese parameter order.
            TogglePanelToast(true, "쿠폰 번호가 유효하지 않습니다", "Invalid Coupon Code", "不適切なクーポンコード");
        }

        // Runs after every outcome, whether accepted, already used or invalid, so each attempt
        // starts from an empty code.
        lblCodeEntered.text = string.Empty;
    }

    /// <summary>
    /// Shows or hides the toast panel with NGUITools.SetActive. When showing, it picks the message
    /// for the system language: Korean, Japanese, or English for every other language. Hiding
    /// ignores the messages, so they default to empty strings and callers that hide may omit them.
    /// </summary>
    public void TogglePanelToast(bool flag, string messageKor="", string messageEng="", string messageJpn="")
    {
        NGUITools.SetActive(panelToast, flag);
        if (flag)
        {
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                lblToast.text = messageKor;
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                lblToast.text = messageJpn;
            }
            else
            {
                lblToast.text = messageEng;
            }

            // A toast shown again restarts the one-second timer, so it stays its full second.
            StopCoroutine("HideInSeconds");
            StartCoroutine("HideInSeconds");
        }
    }

    /// <summary>
    /// Waits one second, then hides the toast. The hide call passes false, so it never starts this
    /// coroutine again. WaitForSeconds counts scaled time, so with Time.timeScale at 0 the toast
    /// stays up.
    /// </summary>
    IEnumerator HideInSeconds()
    {
        yield return new WaitForSeconds(1f);

        TogglePanelToast(false);
    }
}
