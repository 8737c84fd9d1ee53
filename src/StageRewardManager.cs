/*
 * Shows the stage reward screen. If a reward is pending, the first key press opens a treasure box,
 * shows the current treasure, and then shows the trophy panel. Otherwise the trophy panel appears
 * at once. Escape leaves for the map.
 */
using System.Collections;
using UnityEngine;

public class StageRewardManager : MonoBehaviour {
	/// <summary>
	/// Set after the first open, or when no reward is pending, so Update never opens the box twice.
	/// That matters because OpenVictoryTrophy deactivates the box, and Find returns only active
	/// objects.
	/// </summary>
	private bool isLock;

	void Start() {
		if (!Singleton<PlayerPrefsManager>.Instance.IsRewarded) {
			isLock = true;
			OpenVictoryTrophy();
		}
	}

	void Update () {
		// Escape is tested first, so it never opens the box and still works while locked.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Singleton<PlayerPrefsManager>.Instance.IsRewarded = false;
			Singleton<SceneManager>.Instance.LoadSceneMap();
		} else if (Input.anyKeyDown && !isLock) {
			isLock = true;
			GameObject.Find("Treasure Box").GetComponent<Animator>().SetTrigger("DoOpen");
			Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.CHIMES, false);
			StartCoroutine(OpenInSeconds());
		}
	}

	IEnumerator OpenInSeconds() {
		yield return new WaitForSeconds(1);

		GameObject.Find("Scene Reward Lang Manager").GetComponent<StageRewardLangManager>().TogglePanelCurrentTreasure(true);

		yield return new WaitForSeconds(2);

		OpenVictoryTrophy();
	}

	private void OpenVictoryTrophy() {
		GameObject.Find("Treasure Box").SetActive(false);
		NGUITools.SetActive(GameObject.Find("Label TouchToOpen"), false);
		GameObject.Find("Congratulations").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("Scene Reward Lang Manager").GetComponent<StageRewardLangManager>().TogglePanelTreasure(true);
		GameObject.Find("Scene Reward Lang Manager").GetComponent<StageRewardLangManager>().ToggleButtonNext(true);
	}
}
