/*
 * Replaces the stage-play screen's label texts at Awake with Korean or Japanese strings when the
 * device's system language is one of those two. Any other language keeps the text already set in
 * the scene. Single labels are looked up by exact GameObject name. OK and Cancel labels can appear
 * several times, so they are found by tag and all given the same text.
 */
using UnityEngine;
using UnityEngine.UI;
public class StagePlayLangManager : MonoBehaviour {
	/// <summary>
	/// Both arrays are filled only in the Korean or Japanese branch and stay null otherwise.
	/// </summary>
	GameObject[] goLblOK;
	GameObject[] goLblCancel;
	/// <summary>
	/// Runs in Awake, so the texts are in place before any Start method and before the first frame
	/// renders.
	/// </summary>
	void Awake () {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            // GameObject.Find only sees active objects, so each named label must be active when
            // Awake runs. A missing or inactive one returns null, the GetComponent call throws,
            // and every later label is skipped.
            GameObject.Find("Label Note A").GetComponent<UILabel>().text = "잡초뽑기";
            GameObject.Find("Label Note B").GetComponent<UILabel>().text = "장작패기";
            GameObject.Find("Label Note C").GetComponent<UILabel>().text = "마법공부";
            GameObject.Find("Window Title").GetComponent<UILabel>().text = "설정";
            GameObject.Find("Label Sound").GetComponent<UILabel>().text = "효과음";
            GameObject.Find("Label BGM").GetComponent<UILabel>().text = "배경음";
            GameObject.Find("Label GameOverHome").GetComponent<UILabel>().text = "이전화면";
            GameObject.Find("Label GameOverReplay").GetComponent<UILabel>().text = "새 게임";
            GameObject.Find("Label GameOverShop").GetComponent<UILabel>().text = "상점가기";
            // The newline and leading spaces put the +5 count on a second line under the text.
            GameObject.Find("Label WatchAd").GetComponent<UILabel>().text = "광고보기\n      +5";
            GameObject.Find("Label ContinueWithGems").GetComponent<UILabel>().text = "이어서하기\n      -1";
            GameObject.Find("Label HomeIcon").GetComponent<UILabel>().text = "이전화면";
            GameObject.Find("Label ResumeIcon").GetComponent<UILabel>().text = "게임으로";
            GameObject.Find("Label SettingsIcon").GetComponent<UILabel>().text = "설정";

            // FindGameObjectsWithTag returns every active object with the tag, possibly none, in
            // which case the loop does nothing. Each object found must carry a UILabel.
            goLblOK = GameObject.FindGameObjectsWithTag("LabelOK");
            foreach (GameObject goCurrent in goLblOK)
            {
                goCurrent.GetComponent<UILabel>().text = "확인";
            }
            goLblCancel = GameObject.FindGameObjectsWithTag("LabelCancel");
            foreach (GameObject goCurrent in goLblCancel)
            {
                goCurrent.GetComponent<UILabel>().text = "취소";
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // Sets the same labels in the same order as the Korean branch, so a label added to one
            // branch needs adding to the other.
            GameObject.Find("Label Note A").GetComponent<UILabel>().text = "雑草抜き";
            GameObject.Find("Label Note B").GetComponent<UILabel>().text = "薪割り";
            GameObject.Find("Label Note C").GetComponent<UILabel>().text = "魔法の勉強";
            GameObject.Find("Window Title").GetComponent<UILabel>().text = "設定";
            GameObject.Find("Label Sound").GetComponent<UILabel>().text = "効果音";
            GameObject.Find("Label BGM").GetComponent<UILabel>().text = "背景音";
            GameObject.Find("Label GameOverHome").GetComponent<UILabel>().text = "前の画面";
            GameObject.Find("Label GameOverReplay").GetComponent<UILabel>().text = "新しいゲーム";
            GameObject.Find("Label GameOverShop").GetComponent<UILabel>().text = "ショップ";
            GameObject.Find("Label WatchAd").GetComponent<UILabel>().text = "広告の表示\n      +5";
            GameObject.Find("Label ContinueWithGems").GetComponent<UILabel>().text = "続けます\n      -1";
            GameObject.Find("Label HomeIcon").GetComponent<UILabel>().text = "前の画面";
            GameObject.Find("Label ResumeIcon").GetComponent<UILabel>().text = "ゲームで";
            GameObject.Find("Label SettingsIcon").GetComponent<UILabel>().text = "設定";

            goLblOK = GameObject.FindGameObjectsWithTag("LabelOK");
            foreach (GameObject goCurrent in goLblOK)
            {
                goCurrent.GetComponent<UILabel>().text = "確認";
            }
            goLblCancel = GameObject.FindGameObjectsWithTag("LabelCancel");
            foreach (GameObject goCurrent in goLblCancel)
            {
                goCurrent.GetComponent<UILabel>().text = "キャンセル";
            }
        }
    }
}
