/*
 * Types out the story intro one line at a time, in Korean, Japanese or English depending on the
 * system language. Each StartAutoType call takes the next line, clears the label and starts the
 * autoType coroutine. The coroutine appends one character per pauseDelay and plays a tick sound
 * for each. isLock makes calls that arrive while a line is still typing do nothing. Once every
 * line has been shown, the next call activates the choice panel instead of typing.
 */
#region Usings

using System.Collections;

using UnityEngine;

#endregion

public class StageStoryLangManager : MonoBehaviour
{
    #region Fields

    private UILabel lblTalk;

    private string[] talkKor =
    {
        "고대로부터 전해 내려오던 전 세계의 유물들이\n한 순간 동시에 자취를 감추는 일이 벌어진다",
        
        "하늘에선 물고기 비가 쏟아졌고, 전 지구적으로\n끝없는 천재지변의 재앙이 발생한다",
        
        "유물은 사라진 것이 아니라 도둑맞은 것이다\n판타지 소설에나 나올 법한 미지의 존재에 의해서!",
        
        "이대로 있다가는 모두 살아남지 못할 것이다\n지구의 미래를 위해 당신이 나서주겠는가?"
    };

    /// <summary>
    /// This array and talkJpn must hold at least as many lines as talkKor, because the index is
    /// checked against talkKor's length only.
    /// </summary>
    private string[] talkEng =
    {
        "World's ancient treasures got disappeared\nall at once. Afterwards, things like...",
        
        "Brinicle, Fishy Rain and Whirlwinds happened\nthroughout the entire Earth (even now)",
        
        "A few people noticed they were stolen\nby beings, usually shown in a fantasy novel",
        
        "World needs a savior, otherwise it'll end\nWould you be the hero?"
    };

    private string[] talkJpn =
    {
        "古代から伝えられてきた全世界の遺物が\nした瞬間と同時に姿を消すことが行われる",
        
        "空では魚雨吐き出したし、全地球的に\n無限天災の災害が発生する",
        
        "遺物は消えたのではなく盗まれたものである\nファンタジー小説にでも出てきそう未知の存在によって！",
        
        "このまま行くことにすべて存続しえないだろう\n地球の未来のためにあなたが出てくれるか？"
    };

    private string message;

    /// <summary>
    /// Seconds between characters; a 90-character line takes about 4.5 seconds to type.
    /// </summary>
    private float pauseDelay = 0.05f;

    /// <summary>
    /// Index of the next line to type; it only ever increases, from 0 up to talkKor.Length.
    /// </summary>
    private int talkIdx;

    /// <summary>
    /// True while a line is typing; set in StartAutoType and cleared only when autoType finishes.
    /// </summary>
    private bool isLock;

    private GameObject panelChoice;

    #endregion

    #region Methods

    private void Awake()
    {
        lblTalk = GameObject.Find("Label Talk").GetComponent<UILabel>();
        panelChoice = GameObject.Find("Panel Choice");

        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            GameObject.Find("Label Tutorial").GetComponent<UILabel>().text = "게임방법";
            GameObject.Find("Label PlayNow").GetComponent<UILabel>().text = "바로시작";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            GameObject.Find("Label Tutorial").GetComponent<UILabel>().text = "ゲーム方法";
            GameObject.Find("Label PlayNow").GetComponent<UILabel>().text = "今すぐ開始";
        }

        // The choice panel is found while still active and only then hidden, because
        // GameObject.Find cannot find it once it is inactive.
        TogglePanelChoice(false);
    }
    
    private void TogglePanelChoice(bool flag)
    {
        NGUITools.SetActive(panelChoice, flag);
    }

    public void StartAutoType()
    {
        if (!isLock)
        {
            isLock = true;

            if (talkIdx < talkKor.Length)
            {
                // Any language other than Korean and Japanese types the English lines.
                if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    message = talkKor[talkIdx];
                }
                else if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    message = talkJpn[talkIdx];
                }
                else
                {
                    message = talkEng[talkIdx];
                }

                lblTalk.text = string.Empty;
                // Incremented before typing starts, so with four lines the fifth call sees talkIdx
                // 4 and shows the choice panel.
                talkIdx++;

                StartCoroutine("autoType");
            }
            else
            {
                // isLock was set above and is not cleared on this path, so every later call does
                // nothing.
                TogglePanelChoice(true);
            }
        }
    }
    
    private IEnumerator autoType()
    {
        for (int i = 0; i < message.Length; i++)
        {
            lblTalk.text += message[i];
            Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BASIC_TICK);

            yield return new WaitForSeconds(pauseDelay);
        }

        // Releasing the lock only here stops key presses during typing from restarting or skipping
        // the current line.
        isLock = false;
    }

    #endregion
}
