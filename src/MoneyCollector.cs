/*
 * Picks up coin and gem objects that collide with this object, destroys them and credits money or
 * gems. BigCoin objects touching its trigger are destroyed without any credit.
 */
using UnityEngine;

public class MoneyCollector : MonoBehaviour {

	public GameObject goPlus1;
	public GameObject goPlus1Diamond;
	public GameObject goMult10;

	private Transform goPlayer;

	// Use this for initialization
	void Start () {
		goPlayer = GameObject.Find ("Player").transform;
	}

	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.tag.Equals ("Coin")) {
			GameObjectUtil.Destroy (other.gameObject);
			Singleton<AHL> .Instance.showGoldPlus();
			// Double-coin mode always pays 2. Otherwise each gold head treasure level adds a 10%
			// chance of paying 2 instead of 1; at level 3 the payout is 2 when the 0–9 roll is 0,
			// 1 or 2.
			if (Singleton<PlayerPrefsManager>.Instance.DoubleCoinIsOn) {
				Singleton<StagePlayUIManager> .Instance.AddMoney (2);
			} else if(Singleton<PlayerPrefsManager> .Instance.TreasureGoldHead>0) {
				int rand = Random.Range(0, 10);

				int goldHead = Singleton<PlayerPrefsManager> .Instance.TreasureGoldHead;

				if (rand < goldHead) {
					Singleton<StagePlayUIManager> .Instance.AddMoney (2);
				} else {
					Singleton<StagePlayUIManager> .Instance.AddMoney (1);
				}
			}else {
				Singleton<StagePlayUIManager> .Instance.AddMoney (1);
			}
		} 
		else if (other.gameObject.tag.Equals ("Gem")) {
			GameObjectUtil.Destroy (other.gameObject);
			Singleton<AHL> .Instance.showGemPlus();
			Singleton<StagePlayUIManager> .Instance.AddGem (1);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag.Equals ("BigCoin")) {
			GameObjectUtil.Destroy (other.gameObject);
		}
	}
}
