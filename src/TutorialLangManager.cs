/*
 * In Awake, replaces the tutorial scene's label texts with Korean or Japanese versions when the
 * system language is one of those. For any other language the labels keep the text already set in
 * the scene. Labels are found by object name, so each must exist and be active at Awake, or
 * GetComponent on the null result throws.
 */
#region Usings

using UnityEngine;

#endregion

public class TutorialLangManager : MonoBehaviour
{
    #region Methods

    private void Awake()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            GameObject.Find("Label MagicalSkills").GetComponent<UILabel>().text = "마법스킬";
            GameObject.Find("Label Quest").GetComponent<UILabel>().text = "돈벌기 퀘스트";
            GameObject.Find("Label PotionName").GetComponent<UILabel>().text = "체력 물약";
            GameObject.Find("Label Ultimate").GetComponent<UILabel>().text = "필살기 사용";
            // The newline splits the chest caption onto two lines of the label.
            GameObject.Find("Label Chest").GetComponent<UILabel>().text = "랜덤 보물상자\n터치 터치!!";
            GameObject.Find("Label TutorialOK").GetComponent<UILabel>().text = "확인완료";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            GameObject.Find("Label MagicalSkills").GetComponent<UILabel>().text = "魔法スキル";
            GameObject.Find("Label Quest").GetComponent<UILabel>().text = "金儲けクエスト";
            GameObject.Find("Label PotionName").GetComponent<UILabel>().text = "体力ポーション";
            GameObject.Find("Label Ultimate").GetComponent<UILabel>().text = "必殺技の使用";
            GameObject.Find("Label Chest").GetComponent<UILabel>().text = "ランダム宝箱\nタッチタッチ!!";
            GameObject.Find("Label TutorialOK").GetComponent<UILabel>().text = "確認完了";
        }
    }

    #endregion
}
