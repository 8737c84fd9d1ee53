/*
 * In Awake, rewrites the quest screen's fixed texts in Korean or Japanese, chosen by system
 * language: the screen title, the nine quest titles, the toast and every label tagged GetRewarded.
 * Any other language leaves these labels with the text they already have. Awake runs before the
 * scene's Start methods, so StageQuestUIManager.Start can still overwrite any label that it also
 * writes.
 */
using UnityEngine;

public class StageQuestLangManager : MonoBehaviour
{
    /// <summary>
    /// Filled only in the two language branches; otherwise it stays null and is not read.
    /// </summary>
    GameObject[] goLblGetRewarded;

    void Awake()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            GameObject.Find("Label Quests").GetComponent<UILabel>().text = "미션";

            // Each title is a quest name and, after the line break, its goal. The goal numbers
            // (30, 300, 30, 30, 1, 5, 1, 3, 5) match the targets that StageQuestUIManager shows as
            // progress.
            GameObject.Find("Label Quest1 Title").GetComponent<UILabel>().text = "입문자의 훈련 I\n몬스터 30마리 사냥";
            GameObject.Find("Label Quest2 Title").GetComponent<UILabel>().text = "입문자의 훈련 II\n몬스터 300마리 사냥";
            GameObject.Find("Label Quest3 Title").GetComponent<UILabel>().text = "마법사의 특이한 취미 I\n포션 30개 수집";
            GameObject.Find("Label Quest4 Title").GetComponent<UILabel>().text = "마법사의 특이한 취미 II\n불꽃 30개 수집";
            GameObject.Find("Label Quest5 Title").GetComponent<UILabel>().text = "개발자의 꿈 I\n스크린샷 공유";
            GameObject.Find("Label Quest6 Title").GetComponent<UILabel>().text = "개발자의 꿈 II\n누적 광고 5회 시청";
            GameObject.Find("Label Quest7 Title").GetComponent<UILabel>().text = "개발자의 꿈 III\n유료 구매 1회";
            GameObject.Find("Label Quest8 Title").GetComponent<UILabel>().text = "진정한 영웅의 길 I\n보스 처치 유물 3개 수집";
            GameObject.Find("Label Quest9 Title").GetComponent<UILabel>().text = "진정한 영웅의 길 II\n보스 처치 유물 5개 수집";

            GameObject.Find("Label Toast").GetComponent<UILabel>().text = "보상아 지급되었습니다";

            // FindGameObjectsWithTag returns only active objects, and each object found must carry
            // a UILabel, or the text assignment throws.
            goLblGetRewarded = GameObject.FindGameObjectsWithTag("GetRewarded");
            foreach (GameObject go in goLblGetRewarded)
            {
                go.GetComponent<UILabel>().text = "보상받기";
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // Same steps as the Korean branch, with Japanese texts.
            GameObject.Find("Label Quests").GetComponent<UILabel>().text = "ミッション";

            GameObject.Find("Label Quest1 Title").GetComponent<UILabel>().text = "入門者の訓練 I\nモンスター30匹退治";
            GameObject.Find("Label Quest2 Title").GetComponent<UILabel>().text = "入門者の訓練 II\nモンスター300匹退治";
            GameObject.Find("Label Quest3 Title").GetComponent<UILabel>().text = "ウィザードの特異な趣味 I\nポーション30個収集";
            GameObject.Find("Label Quest4 Title").GetComponent<UILabel>().text = "ウィザードの特異な趣味 II\n花火30個収集";
            GameObject.Find("Label Quest5 Title").GetComponent<UILabel>().text = "開発者の夢 I\nキャプチャ共有";
            GameObject.Find("Label Quest6 Title").GetComponent<UILabel>().text = "開発者の夢 II\n広告5回視聴";
            GameObject.Find("Label Quest7 Title").GetComponent<UILabel>().text = "開発者の夢 III\n有料購入1回";
            GameObject.Find("Label Quest8 Title").GetComponent<UILabel>().text = "真の英雄の道 I\nボス退治宝3個収集";
            GameObject.Find("Label Quest9 Title").GetComponent<UILabel>().text = "真の英雄の道 II\nボス退治宝5個収集";

            GameObject.Find("Label Toast").GetComponent<UILabel>().text = "補償が支給されました";

            goLblGetRewarded = GameObject.FindGameObjectsWithTag("GetRewarded");
            foreach (GameObject go in goLblGetRewarded)
            {
                go.GetComponent<UILabel>().text = "補償受ける";
            }
        }
    }
}
