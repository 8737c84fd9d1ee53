/*
 * Localizes the main menu at load for Korean and Japanese devices. It overwrites the text of named
 * labels, the play button's sprite name, the title image, and every active label tagged LabelOK or
 * LabelCancel. Any other system language keeps the text authored in the scene. Objects are found
 * by exact name and tag, so the scene's object names and tags must match the strings here. Nothing
 * is refreshed later, so a language change takes effect only when this component wakes again.
 */
using UnityEngine;

public class MainLangManager : MonoBehaviour {

    /// <summary>
    /// References to the labels this script looks up. They are filled only in the Korean or
    /// Japanese branch and stay null for every other language.
    /// </summary>
    UILabel lblSettings;
    UILabel lblRank;
    UILabel lblShare;
    UILabel lblRate;
    UILabel lblTutorial;
    UILabel lblShop;
    UILabel lblQuit;
    UILabel lblSettingTitle;
    UILabel lblSound;
    UILabel lblBGM;
    UISprite spriteStart;
    GameObject[] goLblOK;
    GameObject[] goLblCancel;

    /// <summary>
    /// Assigned in the Inspector. Only the Korean branch writes lblNewGame, and titleKor or
    /// titleJpn replaces the sprite on the Title object's SpriteRenderer.
    /// </summary>
    public UILabel lblNewGame;
    public Sprite titleKor;
    public Sprite titleJpn;

	/// <summary>
	/// Runs in Awake, before any Start in the scene, so the localized text is already in place on
	/// the first rendered frame. GameObject.Find returns only active objects. If a named object is
	/// missing or inactive, GetComponent is called on null and throws, which skips the rest of this
	/// method.
	/// </summary>
	void Awake () {

        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            lblNewGame.text = "신작 게임!";
            lblSettings = GameObject.Find("Label Settings").GetComponent<UILabel>();
            lblSettings.text = "설정";
            lblRank = GameObject.Find("Label Rank").GetComponent<UILabel>();
            lblRank.text = "랭킹";
            lblShare = GameObject.Find("Label Share").GetComponent<UILabel>();
            lblShare.text = "공유";
            lblRate = GameObject.Find("Label Rate").GetComponent<UILabel>();
            lblRate.text = "별점";
            lblTutorial = GameObject.Find("Label Tutorial").GetComponent<UILabel>();
            lblTutorial.text = "스토리";
            lblShop = GameObject.Find("Label Shop").GetComponent<UILabel>();
            lblShop.text = "상점";
            GameObject.Find("Label Community").GetComponent<UILabel>().text = "커뮤니티";
            lblQuit = GameObject.Find("Label Quit").GetComponent<UILabel>();
            lblQuit.text = "종료합니까?";
            lblSettingTitle = GameObject.Find("Label Setting Title").GetComponent<UILabel>();
            lblSettingTitle.text = "설정";
            lblSound = GameObject.Find("Label Sound").GetComponent<UILabel>();
            lblSound.text = "효과음";
            lblBGM = GameObject.Find("Label BGM").GetComponent<UILabel>();
            lblBGM.text = "배경음";
            GameObject.Find("Label Quest").GetComponent<UILabel>().text = "미션";
            GameObject.Find("Label Treasure").GetComponent<UILabel>().text = "보물";
            GameObject.Find("Label UpdateSkip").GetComponent<UILabel>().text = "나중에";
            GameObject.Find("Label UpdateOK").GetComponent<UILabel>().text = "업데이트";
            GameObject.Find("Label Announcement").GetComponent<UILabel>().text = "대폭 업그레이드된 마이리틀던전2 개발 중!! 한달 이내로 찾아뵙겠습니다 ^ㅡ^";
            // The play button is a UISprite, so it is localized by switching to another atlas
            // sprite name instead of setting text. That sprite name has to exist in the button's
            // atlas.
            spriteStart = GameObject.Find("Sprite Play").GetComponent<UISprite>();
            spriteStart.spriteName = "start_kor";
            GameObject.Find("Title").GetComponent<SpriteRenderer>().sprite = titleKor;
            // FindGameObjectsWithTag also skips inactive objects, so OK and Cancel labels on
            // hidden dialogs keep their scene text. Every tagged object must carry a UILabel, or
            // GetComponent returns null and the assignment throws.
            goLblOK = GameObject.FindGameObjectsWithTag("LabelOK");
            foreach (GameObject l in goLblOK)
            {
                l.GetComponent<UILabel>().text = "확인";
            }
            goLblCancel = GameObject.FindGameObjectsWithTag("LabelCancel");
            foreach (GameObject l in goLblCancel)
            {
                l.GetComponent<UILabel>().text = "취소";
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // Same lookups and order as the Korean branch, with Japanese text and the Japanese
            // title sprite, except that lblNewGame is left as authored.
            lblSettings = GameObject.Find("Label Settings").GetComponent<UILabel>();
            lblSettings.text = "設定";
            lblRank = GameObject.Find("Label Rank").GetComponent<UILabel>();
            lblRank.text = "ランキング";
            lblShare = GameObject.Find("Label Share").GetComponent<UILabel>();
            lblShare.text = "シェア";
            lblRate = GameObject.Find("Label Rate").GetComponent<UILabel>();
            lblRate.text = "評価";
            lblTutorial = GameObject.Find("Label Tutorial").GetComponent<UILabel>();
            lblTutorial.text = "ストーリー";
            lblShop = GameObject.Find("Label Shop").GetComponent<UILabel>();
            lblShop.text = "ショップ";
            GameObject.Find("Label Community").GetComponent<UILabel>().text = "コミュニティ";
            lblQuit = GameObject.Find("Label Quit").GetComponent<UILabel>();
            lblQuit.text = "終了でしょうか?";
            lblSettingTitle = GameObject.Find("Label Setting Title").GetComponent<UILabel>();
            lblSettingTitle.text = "設定";
            lblSound = GameObject.Find("Label Sound").GetComponent<UILabel>();
            lblSound.text = "効果音";
            lblBGM = GameObject.Find("Label BGM").GetComponent<UILabel>();
            lblBGM.text = "背景音";
            GameObject.Find("Label Quest").GetComponent<UILabel>().text = "ミッション";
            GameObject.Find("Label Treasure").GetComponent<UILabel>().text = "宝物";
            GameObject.Find("Label UpdateSkip").GetComponent<UILabel>().text = "後で";
            GameObject.Find("Label UpdateOK").GetComponent<UILabel>().text = "アップデート";
            GameObject.Find("Label Announcement").GetComponent<UILabel>().text = "大幅にアップグレードされたマイリトルダンジョン2開発中!!月額内見つけまして^ㅡ^";
            spriteStart = GameObject.Find("Sprite Play").GetComponent<UISprite>();
            spriteStart.spriteName = "start_jpn";
            GameObject.Find("Title").GetComponent<SpriteRenderer>().sprite = titleJpn;
            goLblOK = GameObject.FindGameObjectsWithTag("LabelOK");
            foreach (GameObject l in goLblOK)
            {
                l.GetComponent<UILabel>().text = "確認";
            }
            goLblCancel = GameObject.FindGameObjectsWithTag("LabelCancel");
            foreach (GameObject l in goLblCancel)
            {
                l.GetComponent<UILabel>().text = "キャンセル";
            }
        }
    }
}
