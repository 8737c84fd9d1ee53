/*
 * Handles clicks on the quest screen buttons. The Back button returns to the main scene, and each
 * of the nine reward buttons claims its quest with a fixed reward. Claiming disables the button
 * and shows the achieved text. It then pays the reward through StageQuestUIManager and marks the
 * quest's character in the saved QuestBool string as '2'. Last, it plays a chime and shows the
 * toast and the gain effect.
 */
using UnityEngine;
using System.Text;

public class StageQuestButtons : MonoBehaviour
{
    void AccomplishQuest(int idx, int rewardMoney)
    {
        // idx is 1-based, as in the button names, while QuestBool is indexed from 0, so claiming
        // quest 5 writes QuestBool[4].
        int idxMinus1 = idx - 1;
        GameObject.Find("Sprite Reward" + idx).GetComponent<UIButton>().isEnabled = false;
        
        // The same texts as the start-up labels in StageQuestUIManager.
        if (Application.systemLanguage == SystemLanguage.Korean)
            GameObject.Find("Sprite Reward" + idx).GetComponentInChildren<UILabel>().text = "달성완료";
        else if (Application.systemLanguage == SystemLanguage.Japanese)
            GameObject.Find("Sprite Reward" + idx).GetComponentInChildren<UILabel>().text = "達成完了";
        else
            GameObject.Find("Sprite Reward" + idx).GetComponentInChildren<UILabel>().text = "Achieved";

        Singleton<StageQuestUIManager>.Instance.AddMoney(rewardMoney);

        // Strings are immutable, so the character is replaced through a StringBuilder and the
        // whole string is stored back. For AccomplishQuest(5, 1500), the fifth character becomes
        // '2' and 1500 is added to Money.
        StringBuilder sb = new StringBuilder(Singleton<PlayerPrefsManager>.Instance.QuestBool);
        sb[idxMinus1] = '2';
        Singleton<PlayerPrefsManager>.Instance.QuestBool = sb.ToString();

        Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.CHIMES, false);
        GameObject.Find("Scene Quest UI Manager").GetComponent<StageQuestUIManager>().TogglePanelToast(true);
        GameObject.Find("Scene Quest UI Manager").GetComponent<StageQuestUIManager>().showGainEffect();
    }

    void OnClick()
    {
        Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON);

        // The same script sits on every button, so the object's name selects the action. A name
        // not listed here gets only the click sound.
        switch (gameObject.name)
        {
            case "Sprite Back":
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
                Singleton<SceneManager>.Instance.LoadSceneMain();
                break;
            case "Sprite Reward1":
                AccomplishQuest(1, 100);
                break;
            case "Sprite Reward2":
                AccomplishQuest(2, 1000);
                break;
            case "Sprite Reward3":
                AccomplishQuest(3, 2000);
                break;
            case "Sprite Reward4":
                AccomplishQuest(4, 2000);
                break;
            case "Sprite Reward5":
                AccomplishQuest(5, 1500);
                break;
            case "Sprite Reward6":
                AccomplishQuest(6, 3000);
                break;
            case "Sprite Reward7":
                AccomplishQuest(7, 3000);
                break;
            case "Sprite Reward8":
                AccomplishQuest(8, 3000);
                break;
            case "Sprite Reward9":
                AccomplishQuest(9, 5000);
                break;
        }
    }
}
