/*
 * Most methods stop background music and sound effects and then load a named scene with
 * Application.LoadLevel. Some also send the level or money to GPGS leaderboards, or call
 * ShowInterstitalAd on AdMobManager with the argument 3. Player data is read from the
 * PlayerPrefsManager singleton at the moment of each call.
 */
using UnityEngine;

public class SceneManager : Singleton<SceneManager>
{
	public void LoadSceneMain()
	{
		Singleton<AudioManager>.Instance.StopBGM ();
		Singleton<AudioManager>.Instance.StopEffect ();
		// LoadSceneMain sends the level and money before loading. The other methods that send
		// money call it after the LoadLevel line.
		GPGS.SendBoardScore(Singleton<PlayerPrefsManager>.Instance.Lv);
		GPGS.SendBoardMoney (Singleton<PlayerPrefsManager>.Instance.Money);
		Application.LoadLevel ("Scene Main");
	}
	
	public void LoadScenePlay()
	{
		Singleton<AudioManager>.Instance.StopBGM ();
		Singleton<AudioManager>.Instance.StopEffect ();
		Application.LoadLevel ("Scene Play");
		GPGS.SendBoardMoney (Singleton<PlayerPrefsManager>.Instance.Money);
		// Play, Shop, Map, Reward and Quest each pass 3 to ShowInterstitalAd. Main, Tutorial,
		// Story and Coupon do not call it.
		Singleton<AdMobManager>.Instance.ShowInterstitalAd(3);
	}

	public void LoadSceneTutorial()
	{
		Singleton<AudioManager>.Instance.StopBGM ();
		Singleton<AudioManager>.Instance.StopEffect ();
		Application.LoadLevel ("Scene Tutorial");
	}
	
	public void LoadSceneShop()
	{
		Singleton<AudioManager>.Instance.StopBGM ();
		Singleton<AudioManager>.Instance.StopEffect ();
		Application.LoadLevel ("Scene Shop");
		GPGS.SendBoardMoney (Singleton<PlayerPrefsManager>.Instance.Money);
		Singleton<AdMobManager>.Instance.ShowInterstitalAd(3);
	}
	
	public void LoadSceneMap()
	{
		Singleton<AudioManager>.Instance.StopBGM ();
		Singleton<AudioManager>.Instance.StopEffect ();
		Application.LoadLevel ("Scene Map");
		GPGS.SendBoardMoney (Singleton<PlayerPrefsManager>.Instance.Money);
		Singleton<AdMobManager>.Instance.ShowInterstitalAd(3);
	}
	
	public void LoadSceneReward()
	{
		Singleton<AudioManager>.Instance.StopBGM ();
		Singleton<AudioManager>.Instance.StopEffect ();
		Application.LoadLevel ("Scene Reward");
		Singleton<AdMobManager>.Instance.ShowInterstitalAd(3);
	}
	
	public void LoadSceneQuest()
	{
		Singleton<AudioManager>.Instance.StopBGM ();
		Singleton<AudioManager>.Instance.StopEffect ();
		Application.LoadLevel ("Scene Quest");
		Singleton<AdMobManager>.Instance.ShowInterstitalAd(3);
	}

	public void LoadSceneStory()
	{
		Singleton<AudioManager>.Instance.StopBGM ();
		Singleton<AudioManager>.Instance.StopEffect ();
		Application.LoadLevel ("Scene Story");
	}

	public void LoadSceneCoupon()
	{
		// This is the only loader that leaves audio playing, and it sends no score and requests no
		// ad.
		Application.LoadLevel ("Scene Coupon");
	}
}
