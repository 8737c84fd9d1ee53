/*
 * Replaces stage-map texts with Korean or Japanese strings in Awake, according to the system
 * language; any other language keeps the texts authored in the scene. Both branches fill the same
 * set of labels. These are the confirmation and toast messages, six dungeon names, limits for
 * dungeons 1–5, notices for dungeons 2–4, the two game-mode choices and every OK and Cancel label
 * found by tag.
 */
using UnityEngine;

public class StageMapLangManager : MonoBehaviour
{
    UILabel lblEnterConfirm;
    UILabel lblToast;
    UILabel lblDungeonName1,lblDungeonLimit1;
    UILabel lblDungeonName2,lblDungeonLimit2;
    UILabel lblDungeonName3,lblDungeonLimit3;
    UILabel lblDungeonName4,lblDungeonLimit4;
    UILabel lblDungeonName5,lblDungeonLimit5;
    UILabel lblDungeon2Notice,lblDungeon3Notice;

    GameObject[] goLblOK;
    GameObject[] goLblCancel;

    /// <summary>
    /// Runs in Awake so the lookups happen before StageMapManager.Start hides the panels.
    /// GameObject.Find and FindGameObjectsWithTag return only active objects, so a label on an
    /// already-hidden panel would not be found.
    /// </summary>
    void Awake()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            lblEnterConfirm = GameObject.Find("Label EnterConfirm").GetComponent<UILabel>();
            // The newline splits the message over two lines in the UILabel.
            lblEnterConfirm.text = "보석을 사용하여 입장!\n준비되셨나요?";

            lblToast = GameObject.Find("Label Toast").GetComponent<UILabel>();
            // Shared by both failed checks in StageMapButtons, so one message covers missing level
            // and missing gems together.
            lblToast.text = "입장 불가! 레벨 또는 보석이 부족합니다";

            lblDungeonName1 = GameObject.Find("Label Dungeon 1").GetComponent<UILabel>();
            lblDungeonName1.text = "개척자의 숲";

            lblDungeonName2 = GameObject.Find("Label Dungeon 2").GetComponent<UILabel>();
            lblDungeonName2.text = "얼어붙은 숲";

            lblDungeonName3 = GameObject.Find("Label Dungeon 3").GetComponent<UILabel>();
            lblDungeonName3.text = "금지된 던전";

            lblDungeonName4 = GameObject.Find("Label Dungeon 4").GetComponent<UILabel>();
            lblDungeonName4.text = "악마의 던전";

            lblDungeonName5 = GameObject.Find("Label Dungeon 5").GetComponent<UILabel>();
            lblDungeonName5.text = "죽음의 협곡";

            // Dungeon 6 gets a name but no limit label, matching StageMapButtons, which enters it
            // without checks.
            GameObject.Find("Label Dungeon 6").GetComponent<UILabel>().text = "무한의 던전";

            // Limit texts are hardcoded and must match levelLimit in StageMapButtons and the lock
            // thresholds in StageMapUIManager: 10, 20, 30 and 40.
            lblDungeonLimit1 = GameObject.Find("Label Dungeon 1 Limit").GetComponent<UILabel>();
            lblDungeonLimit1.text = "상시개방";

            lblDungeonLimit2 = GameObject.Find("Label Dungeon 2 Limit").GetComponent<UILabel>();
            lblDungeonLimit2.text = "Lv.10 이상";

            lblDungeonLimit3 = GameObject.Find("Label Dungeon 3 Limit").GetComponent<UILabel>();
            lblDungeonLimit3.text = "Lv.20 이상";

            lblDungeonLimit4 = GameObject.Find("Label Dungeon 4 Limit").GetComponent<UILabel>();
            lblDungeonLimit4.text = "Lv.30 이상";

            lblDungeonLimit5 = GameObject.Find("Label Dungeon 5 Limit").GetComponent<UILabel>();
            lblDungeonLimit5.text = "Lv.40 이상";

            // Only dungeons 2 to 4 have notice labels.
            GameObject.Find("Label Dungeon 2 Notice").GetComponent<UILabel>().text = "강한자만 오라!";
            GameObject.Find("Label Dungeon 3 Notice").GetComponent<UILabel>().text = "여기가 지옥이다!";
            GameObject.Find("Label Dungeon 4 Notice").GetComponent<UILabel>().text = "불가능한 던전";

            // These label the two game-mode buttons that set continueMap to false and true.
            GameObject.Find("Label GameModeNewStart").GetComponent<UILabel>().text = "처음부터";
            GameObject.Find("Label GameModeContinue").GetComponent<UILabel>().text = "이어서하기";



            // Every active object tagged LabelOK gets the text, so each one must carry a UILabel.
            goLblOK = GameObject.FindGameObjectsWithTag("LabelOK");
            foreach(GameObject go in goLblOK)
            {
                go.GetComponent<UILabel>().text = "확인";
            }

            // Same rule for Cancel labels, tagged LabelCancel.
            goLblCancel = GameObject.FindGameObjectsWithTag("LabelCancel");
            foreach (GameObject go in goLblCancel)
            {
                go.GetComponent<UILabel>().text = "취소";
            }
            
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            lblEnterConfirm = GameObject.Find("Label EnterConfirm").GetComponent<UILabel>();
            // The Japanese branch repeats the Korean lookups one for one, so a label added to one
            // branch needs adding to the other.
            lblEnterConfirm.text = "宝石を使って入場!\n準備ましたか?";

            lblToast = GameObject.Find("Label Toast").GetComponent<UILabel>();
            lblToast.text = "入場不可！レベルまたは宝石不足";

            lblDungeonName1 = GameObject.Find("Label Dungeon 1").GetComponent<UILabel>();
            lblDungeonName1.text = "パイオニアの森";

            lblDungeonName2 = GameObject.Find("Label Dungeon 2").GetComponent<UILabel>();
            lblDungeonName2.text = "凍りついた森";

            lblDungeonName3 = GameObject.Find("Label Dungeon 3").GetComponent<UILabel>();
            lblDungeonName3.text = "禁止されたダンジョン";

            lblDungeonName4 = GameObject.Find("Label Dungeon 4").GetComponent<UILabel>();
            lblDungeonName4.text = "悪魔のダンジョン";

            lblDungeonName5 = GameObject.Find("Label Dungeon 5").GetComponent<UILabel>();
            lblDungeonName5.text = "死の峡谷";

            GameObject.Find("Label Dungeon 6").GetComponent<UILabel>().text = "無限のダンジョン";

            lblDungeonLimit1 = GameObject.Find("Label Dungeon 1 Limit").GetComponent<UILabel>();
            // Dungeon 1 has no level requirement; levelLimit's first entry is 0.
            lblDungeonLimit1.text = "自由な立場";

            lblDungeonLimit2 = GameObject.Find("Label Dungeon 2 Limit").GetComponent<UILabel>();
            lblDungeonLimit2.text = "Lv.10 上記";

            lblDungeonLimit3 = GameObject.Find("Label Dungeon 3 Limit").GetComponent<UILabel>();
            lblDungeonLimit3.text = "Lv.20 上記";

            lblDungeonLimit4 = GameObject.Find("Label Dungeon 4 Limit").GetComponent<UILabel>();
            lblDungeonLimit4.text = "Lv.30 上記";

            lblDungeonLimit5 = GameObject.Find("Label Dungeon 5 Limit").GetComponent<UILabel>();
            lblDungeonLimit5.text = "Lv.40 上記";

            GameObject.Find("Label Dungeon 2 Notice").GetComponent<UILabel>().text = "姜漢字だけ来!";
            GameObject.Find("Label Dungeon 3 Notice").GetComponent<UILabel>().text = "ここが地獄!";
            GameObject.Find("Label Dungeon 4 Notice").GetComponent<UILabel>().text = "不可能なダンジョン";

            GameObject.Find("Label GameModeNewStart").GetComponent<UILabel>().text = "最初から";
            GameObject.Find("Label GameModeContinue").GetComponent<UILabel>().text = "続けます";



            // The tag lookups repeat here because goLblOK is filled only in the branch that runs.
            goLblOK = GameObject.FindGameObjectsWithTag("LabelOK");
            foreach (GameObject go in goLblOK)
            {
                go.GetComponent<UILabel>().text = "確認";
            }

            goLblCancel = GameObject.FindGameObjectsWithTag("LabelCancel");
            foreach (GameObject go in goLblCancel)
            {
                go.GetComponent<UILabel>().text = "キャンセル";
            }


        }
    }
}
