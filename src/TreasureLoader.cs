/*
 * At Start, dresses the player from saved treasure and sword levels by swapping sprites on scene
 * objects found by name. It also spawns bird and dog companions if they are owned. Later checks
 * override earlier ones on the same renderer: the final sword replaces any sword-level sprite, and
 * the final head replaces the gold or GMV head.
 */
using UnityEngine;

public class TreasureLoader : MonoBehaviour {

	public Sprite sprGoldHead;
	public Sprite sprMetalBody;
	public Sprite sprRedBody;
	public Sprite sprGMV;
	public Sprite sprMagicStick;
	public Sprite sprPinkBootsLeft;
	public Sprite sprPinkBootsRight;
	public Sprite sprFinalHead;
	public Sprite sprFinalSword;

	public GameObject goTreasureBird;
	public GameObject goTreasureDog;
	
	private Sprite[] listSwords;

	SpriteRenderer weaponRenderer;
	SpriteRenderer headRenderer;
	SpriteRenderer bodyRenderer;
	SpriteRenderer leftHandRenderer;

	SpriteRenderer leftFootRenderer;
	SpriteRenderer rightFootRenderer;


	// Use this for initialization
	void Start () {
		listSwords = Resources.LoadAll<Sprite>("Sprite/sword");
		headRenderer = GameObject.Find ("Head").GetComponent<SpriteRenderer>();
		bodyRenderer = GameObject.Find ("Body").GetComponent<SpriteRenderer>();
		weaponRenderer = GameObject.Find ("Weapon").GetComponent<SpriteRenderer>();
		leftHandRenderer = GameObject.Find ("LeftArmLower").GetComponent<SpriteRenderer>();

		leftFootRenderer = GameObject.Find ("LeftLegLower").GetComponent<SpriteRenderer>();
		rightFootRenderer = GameObject.Find ("RightLegLower").GetComponent<SpriteRenderer>();


		if (Singleton<PlayerPrefsManager> .Instance.TreasureMagicStick > 0) {
			leftHandRenderer.sprite = sprMagicStick;
		}

		if (Singleton<PlayerPrefsManager> .Instance.TreasurePinkBoots > 0) {
			rightFootRenderer.sprite = sprPinkBootsRight;
			leftFootRenderer.sprite = sprPinkBootsLeft;
		}


		// SwordLv 1 maps to listSwords[0]. A level beyond the loaded sprites uses the last sprite
		// only when it is above 47.
		if (Singleton<PlayerPrefsManager> .Instance.SwordLv != 0 && Singleton<PlayerPrefsManager>.Instance.SwordLv <= listSwords.Length) {
			weaponRenderer.sprite = listSwords [Singleton<PlayerPrefsManager> .Instance.SwordLv - 1];
		} else if (Singleton<PlayerPrefsManager> .Instance.SwordLv > 47) {
			weaponRenderer.sprite = listSwords [listSwords.Length - 1];
		}


		// When both are owned, the gold head wins over GMV.
		if (Singleton<PlayerPrefsManager> .Instance.TreasureGoldHead > 0) {
			headRenderer.sprite = sprGoldHead;
		} else if (Singleton<PlayerPrefsManager> .Instance.TreasureGMV > 0) {
			headRenderer.sprite = sprGMV;
		}


		// TreasureMetalBody 1 shows the metal body; 2 or more shows the red body.
		if (Singleton<PlayerPrefsManager> .Instance.TreasureMetalBody == 1) {
			bodyRenderer.sprite = sprMetalBody;
		} else if (Singleton<PlayerPrefsManager> .Instance.TreasureMetalBody > 1) {			
			bodyRenderer.sprite = sprRedBody;
		}

		if (Singleton<PlayerPrefsManager> .Instance.TreasureBird > 0) {
			// Companions are placed at fixed world positions.
			GameObjectUtil.Instantiate(goTreasureBird, new Vector3(-1.19f, 0.2f, 0f));
		}

		if (Singleton<PlayerPrefsManager> .Instance.TreasureDog > 0) {
			GameObjectUtil.Instantiate(goTreasureDog, new Vector3(-1.276f, -0.377f, 0f));
		}

		if (Singleton<PlayerPrefsManager> .Instance.TreasureFinalSword > 0) {
			weaponRenderer.sprite = sprFinalSword;
		}

		if (Singleton<PlayerPrefsManager> .Instance.TreasureFinalHead > 0) {
			headRenderer.sprite = sprFinalHead;
		}
	}
	

}
