/*
 * Routes clicks on shop buttons. NGUI sends OnClick to the clicked object, and OnClick switches on
 * that object's own name. Most buttons play a click sound, then call one action. Navigation
 * buttons use BUTTON4 and load another scene. Upgrade, quest, etc. and gem buttons use BUTTON2 and
 * call StageShopUIManager or, for gem packs, SoomlaManager. This script keeps no state of its own,
 * so one copy can sit on every button and rely on the singletons and StageShopManager.whoCalledMe.
 */
using UnityEngine;

public class StageShopButtons : MonoBehaviour {

	void OnClick() {
		// The name must match a case string exactly, spaces and capitals included. Any other name
		// falls through the switch, so the click does nothing, not even a sound.
		string name = gameObject.name;

		switch (name)
		{
			// General
			case "Sprite Back":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
				// whoCalledMe tells which scene opened the shop. 0 returns to the main scene; any
				// other value, such as 1, returns to the map.
				switch (StageShopManager.whoCalledMe) {
					case 0:
						Singleton<SceneManager>.Instance.LoadSceneMain();
						break;

					default:
						Singleton<SceneManager>.Instance.LoadSceneMap();
						break;
				}
				break;
			}
			case "Sprite WatchAd Icon":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
				// Uses the navigation sound BUTTON4 even though it stays in the shop scene.
				Singleton<StageShopUIManager>.Instance.watchAdAloneStart();
				break;
			}
			case "Sprite Coupon Icon":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON4);
				// Leaves the shop for the coupon scene instead of opening a panel here.
				Singleton<SceneManager>.Instance.LoadSceneCoupon();
				break;
			}

			// Weapon
			case "Sprite ArmsSword":
			{
				// Each weapon case passes true to its upgrade method; what that argument controls
				// lies in StageShopUIManager.
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeArmsSword(true);
				break;
			}
			case "Sprite ArmsShield":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeArmsShield(true);
				break;
			}
			case "Sprite ArmsHelmet":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeArmsHelmet(true);
				break;
			}
			case "Sprite ArmsVest":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeArmsVest(true);
				break;
			}
			case "Sprite ArmsGloves":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeArmsGloves(true);
				break;
			}
			case "Sprite ArmsBoots":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeArmsBoots(true);
				break;
			}
			
			// Quest
			case "Sprite QuestA":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeQuestA(true);
				break;
			}
			case "Sprite QuestB":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeQuestB(true);
				break;
			}
			case "Sprite QuestC":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeQuestC(true);
				break;
			}
			case "Sprite QuestAAuto":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				// The three auto-quest methods take no argument, unlike the single-run quest
				// upgrades above them.
				Singleton<StageShopUIManager>.Instance.UpgradeQuestAAuto();
				break;
			}
			case "Sprite QuestBAuto":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeQuestBAuto();
				break;
			}
			case "Sprite QuestCAuto":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeQuestCAuto();
				break;
			}

			// Items
			case "Sprite IncMaxHp":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeItemsMaxHp(true);
				break;
			}
			case "Sprite IncMaxSd":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeItemsMaxSd(true);
				break;
			}
			case "Sprite IncCriticalRate":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeItemsCriticalRate(true);
				break;
			}
			case "Sprite IncCriticalDmg":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeItemsCriticalDmg(true);
				break;
			}
			case "Sprite BloodSuck":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeItemsBloodSuck(true);
				break;
			}
			case "Sprite Dodge":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.UpgradeItemsDodge(true);
				break;
			}

			// Etc
			case "Sprite WatchAd":
			{
				// The only case that plays no sound before its call.
				Singleton<StageShopUIManager>.Instance.EtcWatchAd();
				break;
			}
			case "Sprite GemToGold50":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				// Among the etc actions, only this call takes an argument.
				Singleton<StageShopUIManager>.Instance.etcGet10000Gold(true);
				break;
			}
			case "Sprite GemToGold500":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.etcGet130000Gold();
				break;
			}
			case "Sprite DoubleCoin":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.etcGetDoubleCoin();
				break;
			}
			case "Sprite QuickProgress":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.etcGetQuickProgress();
				break;
			}
			case "Sprite StrongShield":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<StageShopUIManager>.Instance.etcGetStrongShield();
				break;
			}

			// Gem
			case "Sprite 90":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				// Gem pack buttons go to SoomlaManager rather than the shop UI manager. The number
				// in each case string matches the number in the called method's name.
				Singleton<SoomlaManager>.Instance.BuyGem90();
				break;
			}
			case "Sprite 550":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<SoomlaManager>.Instance.BuyGem550();
				break;
			}
			case "Sprite 1950":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<SoomlaManager>.Instance.BuyGem1950();
				break;
			}
			case "Sprite 6500":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<SoomlaManager>.Instance.BuyGem6500();
				break;
			}
			case "Sprite 11500":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<SoomlaManager>.Instance.BuyGem11500();
				break;
			}
			case "Sprite 26500":
			{
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.BUTTON2);
				Singleton<SoomlaManager>.Instance.BuyGem26500();
				break;
			}

		}
	}
}
