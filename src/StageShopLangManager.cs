/*
 * Localizes the shop scene's text at startup. Awake reads the device's system language and, for
 * Korean or Japanese, finds each label object by its exact scene name and overwrites its UILabel
 * text with a literal string. Buttons sharing a tag get their OK or Cancel text in one loop. Any
 * other language leaves every label as authored in the scene. The fields only cache the components
 * found; the texts are set once here and not refreshed later.
 */
using UnityEngine;

public class StageShopLangManager : MonoBehaviour {
	// Alone
	private GameObject[] goLblOK;
	private GameObject[] goLblCancel;

	// Tab
	private UILabel lblWatchAdAlone;
	private UILabel lblTabWeapon;
	private UILabel lblTabQuest;
	private UILabel lblTabItem;
	private UILabel lblTabEtc;
	private UILabel lblTabGem;

	// Weapon
	private UILabel lblArmsSword;
	private UILabel lblArmsShield;
	private UILabel lblArmsHelmet;
	private UILabel lblArmsVest;
	private UILabel lblArmsGloves;
	private UILabel lblArmsBoots;

	// Quests
	private UILabel lblQuestA;
	private UILabel lblQuestB;
	private UILabel lblQuestC;
	private UILabel lblQuestAAuto;
	/// <summary>
	/// Assigned only in the Korean branch.
	/// </summary>
	private UILabel lblQuestAAutoPrice;
	private UILabel lblQuestBAuto;
	private UILabel lblQuestCAuto;
	private UILabel lblQuestAAutoTag;

	// Items
	private UILabel lblIncMaxHp;
	private UILabel lblIncMaxSd;
	private UILabel lblIncCriticalRate;
	private UILabel lblIncCriticalDmg;
	private UILabel lblBloodSuck;
	private UILabel lblDodge;

	// Etc
	private UILabel lblWatchAd;
	private UILabel lblWatchAdPrice;
	private UILabel lblGemToGold50;
	private UILabel lblGemToGold500;
	private UILabel lblDoubleCoin;
	private UILabel lblQuickProgress;
	private UILabel lblStrongShield;

	// InApp
	private UILabel lblGemPack90;
	/// <summary>
	/// Price fields are assigned only in the Korean branch. Packs from 550 upward set their price
	/// through a direct Find and leave their price fields unassigned.
	/// </summary>
	private UILabel lblGemPack90Price;
	private UILabel lblGemPack90NoAds;
	private UILabel lblGemPack550;
	private UILabel lblGemPack550Price;
	private UILabel lblGemPack1950;
	private UILabel lblGemPack1950Price;
	private UILabel lblGemPack6500;
	private UILabel lblGemPack6500Price;
	private UILabel lblGemPack11500;
	private UILabel lblGemPack11500Price;
	private UILabel lblGemPack26500;
	private UILabel lblGemPack26500Price;
		
	/// <summary>
	/// Runs before any Start in the scene, so labels change before the first frame. Every object
	/// named here must be active at that moment: Find skips inactive objects and returns null, and
	/// the following GetComponent call then throws. That would stop Awake and leave every later
	/// label in that branch untranslated.
	/// </summary>
	void Awake() {
		// Compares against exact SystemLanguage values, so only Korean and Japanese devices change
		// text. English, Chinese or any other language takes neither branch.
		if (Application.systemLanguage == SystemLanguage.Korean) {
			// Watch Ad
			lblWatchAdAlone = GameObject.Find("Label WatchAd Alone").GetComponent<UILabel>();
			// The \n in the string splits the label into two lines, so the label's size must fit
			// two rows.
			lblWatchAdAlone.text = "광고시청\n보석+5";

			// Tabs
			lblTabWeapon = GameObject.Find("Label Tab Weapon").GetComponent<UILabel>();
			lblTabWeapon.text = "무기";
			lblTabQuest = GameObject.Find("Label Tab Quest").GetComponent<UILabel>();
			lblTabQuest.text = "퀘스트";
			lblTabItem = GameObject.Find("Label Tab Item").GetComponent<UILabel>();
			lblTabItem.text = "아이템";
			lblTabEtc = GameObject.Find("Label Tab Etc").GetComponent<UILabel>();
			lblTabEtc.text = "그 외";
			lblTabGem = GameObject.Find("Label Tab Gem").GetComponent<UILabel>();
			lblTabGem.text = "보석";

			// Weapon
			lblArmsSword = GameObject.Find("Label ArmsSword").GetComponent<UILabel>();
			lblArmsSword.text = "추가 공격력";
			lblArmsShield = GameObject.Find("Label ArmsShield").GetComponent<UILabel>();
			lblArmsShield.text = "추가 방어력";
			lblArmsHelmet = GameObject.Find("Label ArmsHelmet").GetComponent<UILabel>();
			lblArmsHelmet.text = "추가 주문력";
			lblArmsVest = GameObject.Find("Label ArmsVest").GetComponent<UILabel>();
			lblArmsVest.text = "추가 보호막";
			lblArmsGloves = GameObject.Find("Label ArmsGloves").GetComponent<UILabel>();
			lblArmsGloves.text = "추가 치명타율";
			lblArmsBoots = GameObject.Find("Label ArmsBoots").GetComponent<UILabel>();
			lblArmsBoots.text = "추가 회피율";

			// Quest
			lblQuestA = GameObject.Find("Label QuestA").GetComponent<UILabel>();
			// The three single-run quest labels get identical text; the row each sits in tells
			// them apart.
			lblQuestA.text = "골드획득 / 1회";
			lblQuestB = GameObject.Find("Label QuestB").GetComponent<UILabel>();
			lblQuestB.text = "골드획득 / 1회";
			lblQuestC = GameObject.Find("Label QuestC").GetComponent<UILabel>();
			lblQuestC.text = "골드획득 / 1회";
			lblQuestAAuto = GameObject.Find("Label QuestAAuto").GetComponent<UILabel>();
			lblQuestAAuto.text = "자동 퀘스트";
			lblQuestBAuto = GameObject.Find("Label QuestBAuto").GetComponent<UILabel>();
			lblQuestBAuto.text = "자동 퀘스트";
			lblQuestCAuto = GameObject.Find("Label QuestCAuto").GetComponent<UILabel>();
			lblQuestCAuto.text = "자동 퀘스트";
			lblQuestAAutoTag = GameObject.Find("Label QuestAAuto Tag").GetComponent<UILabel>();
			// The tag is written one word per line, so it stacks vertically in a narrow label.
			lblQuestAAutoTag.text = "+\n광고\n제거";
			lblQuestAAutoPrice = GameObject.Find("Label QuestAAuto Price").GetComponent<UILabel>();
			// Prices are fixed display strings in won, written here as text rather than read from
			// a store.
			lblQuestAAutoPrice.text = "2,000원";

			// Items
			lblIncMaxHp = GameObject.Find("Label IncMaxHp").GetComponent<UILabel>();
			lblIncMaxHp.text = "최대 체력";
			lblIncMaxSd = GameObject.Find("Label IncMaxSd").GetComponent<UILabel>();
			lblIncMaxSd.text = "최대 보호막";
			lblIncCriticalRate = GameObject.Find("Label IncCriticalRate").GetComponent<UILabel>();
			lblIncCriticalRate.text = "치명타율";
			lblIncCriticalDmg = GameObject.Find("Label IncCriticalDmg").GetComponent<UILabel>();
			lblIncCriticalDmg.text = "치명타 피해량";
			lblBloodSuck = GameObject.Find("Label BloodSuck").GetComponent<UILabel>();
			lblBloodSuck.text = "흡혈량";
			lblDodge = GameObject.Find("Label Dodge").GetComponent<UILabel>();
			lblDodge.text = "공격 회피율";

			// Etc
			lblWatchAd = GameObject.Find("Label WatchAd").GetComponent<UILabel>();
			lblWatchAd.text = "퀘스트 초기화";
			lblGemToGold50 = GameObject.Find("Label GemToGold50").GetComponent<UILabel>();
			lblGemToGold50.text = "보유골드 즉시 2배";
			lblGemToGold500 = GameObject.Find("Label GemToGold500").GetComponent<UILabel>();
			lblGemToGold500.text = "500 골드로 환전";
			lblDoubleCoin = GameObject.Find("Label DoubleCoin").GetComponent<UILabel>();
			lblDoubleCoin.text = "골드 2배 벌기 (20분)";
			lblQuickProgress = GameObject.Find("Label QuickProgress").GetComponent<UILabel>();
			lblQuickProgress.text = "스킬 쿨타임 50% 감소 (20분)";
			lblStrongShield = GameObject.Find("Label StrongShield").GetComponent<UILabel>();
			lblStrongShield.text = "보호막 재생력 5배 (20분)";

			// InApp
			lblGemPack90 = GameObject.Find("Label Gem Pack90").GetComponent<UILabel>();
			lblGemPack90.text = "보석 200개 세트";
			lblGemPack90Price = GameObject.Find("Label Gem Pack90 Price").GetComponent<UILabel>();
			lblGemPack90Price.text = "2,000원";
			lblGemPack90NoAds = GameObject.Find("Label Gem Pack90 NoAds").GetComponent<UILabel>();
			lblGemPack90NoAds.text = "+\n광고\n제거";
			lblGemPack550 = GameObject.Find("Label Gem Pack550").GetComponent<UILabel>();
			lblGemPack550.text = "보석 570개 세트(=620개)";
			// These price labels are set in one line each and not kept in fields. Their objects
			// still must be active, or the chained GetComponent throws.
			GameObject.Find("Label Gem Pack550 Price").GetComponent<UILabel>().text = "5,000원";
			GameObject.Find("Label Gem Pack1950 Price").GetComponent<UILabel>().text = "15,000원";
			GameObject.Find("Label Gem Pack6500 Price").GetComponent<UILabel>().text = "30,000원";
			GameObject.Find("Label Gem Pack11500 Price").GetComponent<UILabel>().text = "55,000원";
			GameObject.Find("Label Gem Pack26500 Price").GetComponent<UILabel>().text = "95,000원";
			lblGemPack1950 = GameObject.Find("Label Gem Pack1950").GetComponent<UILabel>();
			lblGemPack1950.text = "보석 2,000개 세트";
			lblGemPack6500 = GameObject.Find("Label Gem Pack6500").GetComponent<UILabel>();
			lblGemPack6500.text = "보석 4,000개 세트";
			lblGemPack11500 = GameObject.Find("Label Gem Pack11500").GetComponent<UILabel>();
			lblGemPack11500.text = "보석 7,900개 세트";
			lblGemPack26500 = GameObject.Find("Label Gem Pack26500").GetComponent<UILabel>();
			lblGemPack26500.text = "보석 19,000개 세트";

			// Coupon
			GameObject.Find("Label Coupon").GetComponent<UILabel>().text = "쿠폰등록";

			// Noti
			GameObject.Find("Label Unlock SpeedUp").GetComponent<UILabel>().text = "+ 속도UP \n잠금해제";
			// The second line starts with spaces so it lines up under the text after the leading
			// mark.
			GameObject.Find("Label Noti").GetComponent<UILabel>().text = "※ 아이템 구매 정보는 로컬에 저장됩니다\n     앱을 삭제하시면 구매 정보가 보존되지 않는답니다";

			// Alone
			goLblOK = GameObject.FindGameObjectsWithTag("LabelOK");
			foreach (GameObject goLbl in goLblOK) {
				goLbl.GetComponent<UILabel>().text = "확인";
			}
			// Same rule as the OK labels: every active object with this tag must have a UILabel.
			goLblCancel = GameObject.FindGameObjectsWithTag("LabelCancel");
			foreach (GameObject goLbl in goLblCancel) {
				goLbl.GetComponent<UILabel>().text = "취소";
			}
		}
		else if (Application.systemLanguage == SystemLanguage.Japanese) {
			// Watch Ad
			lblWatchAdAlone = GameObject.Find("Label WatchAd Alone").GetComponent<UILabel>();
			lblWatchAdAlone.text = "広告視聴\nジュエリー+5";

			// Tabs
			lblTabWeapon = GameObject.Find("Label Tab Weapon").GetComponent<UILabel>();
			lblTabWeapon.text = "武器";
			lblTabQuest = GameObject.Find("Label Tab Quest").GetComponent<UILabel>();
			lblTabQuest.text = "クエスト";
			lblTabItem = GameObject.Find("Label Tab Item").GetComponent<UILabel>();
			lblTabItem.text = "アイテム";
			lblTabEtc = GameObject.Find("Label Tab Etc").GetComponent<UILabel>();
			// The Etc tab gets the Latin word rather than a Japanese one.
			lblTabEtc.text = "Etc";
			lblTabGem = GameObject.Find("Label Tab Gem").GetComponent<UILabel>();
			lblTabGem.text = "ジュエリー";

			// Weapon
			lblArmsSword = GameObject.Find("Label ArmsSword").GetComponent<UILabel>();
			lblArmsSword.text = "追加攻撃力";
			lblArmsShield = GameObject.Find("Label ArmsShield").GetComponent<UILabel>();
			lblArmsShield.text = "追加防御力";
			lblArmsHelmet = GameObject.Find("Label ArmsHelmet").GetComponent<UILabel>();
			lblArmsHelmet.text = "追加魔法力";
			lblArmsVest = GameObject.Find("Label ArmsVest").GetComponent<UILabel>();
			lblArmsVest.text = "追加保護膜";
			lblArmsGloves = GameObject.Find("Label ArmsGloves").GetComponent<UILabel>();
			lblArmsGloves.text = "追加クリティカル率";
			lblArmsBoots = GameObject.Find("Label ArmsBoots").GetComponent<UILabel>();
			lblArmsBoots.text = "追加回避率";

			// Quest
			lblQuestA = GameObject.Find("Label QuestA").GetComponent<UILabel>();
			lblQuestA.text = "ゴールド獲得 / 1回";
			lblQuestB = GameObject.Find("Label QuestB").GetComponent<UILabel>();
			lblQuestB.text = "ゴールド獲得 / 1回";
			lblQuestC = GameObject.Find("Label QuestC").GetComponent<UILabel>();
			lblQuestC.text = "ゴールド獲得 / 1回";
			lblQuestAAuto = GameObject.Find("Label QuestAAuto").GetComponent<UILabel>();
			lblQuestAAuto.text = "自動クエスト";
			lblQuestBAuto = GameObject.Find("Label QuestBAuto").GetComponent<UILabel>();
			lblQuestBAuto.text = "自動クエスト";
			lblQuestCAuto = GameObject.Find("Label QuestCAuto").GetComponent<UILabel>();
			lblQuestCAuto.text = "自動クエスト";
			lblQuestAAutoTag = GameObject.Find("Label QuestAAuto Tag").GetComponent<UILabel>();
			// Uses \n between words so the tag stacks vertically, matching the Korean layout.
			lblQuestAAutoTag.text = "+\n広告\n削除";

			// Items
			lblIncMaxHp = GameObject.Find("Label IncMaxHp").GetComponent<UILabel>();
			lblIncMaxHp.text = "最大体力";
			lblIncMaxSd = GameObject.Find("Label IncMaxSd").GetComponent<UILabel>();
			lblIncMaxSd.text = "最大保護膜";
			lblIncCriticalRate = GameObject.Find("Label IncCriticalRate").GetComponent<UILabel>();
			lblIncCriticalRate.text = "クリティカル率";
			lblIncCriticalDmg = GameObject.Find("Label IncCriticalDmg").GetComponent<UILabel>();
			lblIncCriticalDmg.text = "クリティカルダメージ";
			lblBloodSuck = GameObject.Find("Label BloodSuck").GetComponent<UILabel>();
			lblBloodSuck.text = "吸血量";
			lblDodge = GameObject.Find("Label Dodge").GetComponent<UILabel>();
			lblDodge.text = "攻撃回避率";

			// Etc
			lblWatchAd = GameObject.Find("Label WatchAd").GetComponent<UILabel>();
			lblWatchAd.text = "クエスト初期化";
			lblGemToGold50 = GameObject.Find("Label GemToGold50").GetComponent<UILabel>();
			lblGemToGold50.text = "保有ゴールドすぐに2倍";
			lblGemToGold500 = GameObject.Find("Label GemToGold500").GetComponent<UILabel>();
			lblGemToGold500.text = "500ゴールドで両替";
			lblDoubleCoin = GameObject.Find("Label DoubleCoin").GetComponent<UILabel>();
			lblDoubleCoin.text = "ゴールド2倍稼ぐ（20分）";
			lblQuickProgress = GameObject.Find("Label QuickProgress").GetComponent<UILabel>();
			lblQuickProgress.text = "スキルクールタイム50％減少（20分）";
			lblStrongShield = GameObject.Find("Label StrongShield").GetComponent<UILabel>();
			lblStrongShield.text = "保護膜の再生力5倍（20分）";

			// InApp
			lblGemPack90 = GameObject.Find("Label Gem Pack90").GetComponent<UILabel>();
			// Gem counts are typed into each string; they are not computed from the numbers in the
			// object names.
			lblGemPack90.text = "ジュエリー 200個 セット";
			lblGemPack90NoAds = GameObject.Find("Label Gem Pack90 NoAds").GetComponent<UILabel>();
			lblGemPack90NoAds.text = "+\n広告\n削除";
			lblGemPack550 = GameObject.Find("Label Gem Pack550").GetComponent<UILabel>();
			lblGemPack550.text = "ジュエリー 620個 セット";
			lblGemPack1950 = GameObject.Find("Label Gem Pack1950").GetComponent<UILabel>();
			lblGemPack1950.text = "ジュエリー 2,000個 セット";
			lblGemPack6500 = GameObject.Find("Label Gem Pack6500").GetComponent<UILabel>();
			lblGemPack6500.text = "ジュエリー 4,000個 セット";
			lblGemPack11500 = GameObject.Find("Label Gem Pack11500").GetComponent<UILabel>();
			lblGemPack11500.text = "ジュエリー 7,900個 セット";
			lblGemPack26500 = GameObject.Find("Label Gem Pack26500").GetComponent<UILabel>();
			lblGemPack26500.text = "ジュエリー 19,000個 セット";

			// Coupon
			GameObject.Find("Label Coupon").GetComponent<UILabel>().text = "クーポン";

			// Noti
			GameObject.Find("Label Unlock SpeedUp").GetComponent<UILabel>().text = "+ 速度UP \nのロックを解除";
			// Same two-line layout as the Korean notice, with leading spaces indenting the second
			// line.
			GameObject.Find("Label Noti").GetComponent<UILabel>().text = "※アイテム購入情報はローカルに保存されます\n     アプリを削除すると、購入情報が消えてしまいます";

			// Alone
			goLblOK = GameObject.FindGameObjectsWithTag("LabelOK");
			foreach (GameObject goLbl in goLblOK) {
				goLbl.GetComponent<UILabel>().text = "確認";
			}
			goLblCancel = GameObject.FindGameObjectsWithTag("LabelCancel");
			foreach (GameObject goLbl in goLblCancel) {
				goLbl.GetComponent<UILabel>().text = "キャンセル";
			}
		}
	}
}
