/*
 * Sets the sprite on the scene's "Weapon" object to weapons[weaponLevel]. Start must have run
 * first so that the renderer is found.
 */
using UnityEngine;

public class PlayerSkin : MonoBehaviour {

	SpriteRenderer weaponRenderer;
	public Sprite[] weapons;
	
	// Use this for initialization
	void Start () {
		weaponRenderer = GameObject.Find ("Weapon").GetComponent<SpriteRenderer>();
	}

	public void updateWeapon(int weaponLevel = 0) {
		weaponRenderer.sprite = weapons [weaponLevel++];
	}

}
