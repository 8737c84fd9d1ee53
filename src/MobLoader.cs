/*
 * A singleton that loads every sprite under Resources/Sprite/mobs and Sprite/new_mobs at Start;
 * Monster picks its look from these arrays.
 */
using UnityEngine;

public class MobLoader : Singleton<MobLoader> {

	public Sprite[] listMobs;
	public Sprite[] listMobsNew;

	// Use this for initialization
	void Start () {
		listMobs = Resources.LoadAll<Sprite>("Sprite/mobs");
		listMobsNew = Resources.LoadAll<Sprite>("Sprite/new_mobs");
	}

}
