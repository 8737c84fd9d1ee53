/*
 * Stores booleans in PlayerPrefs as the ints 1 for true and 0 for false.
 */
using UnityEngine;

public class PlayerPrefs2
{
	public static void SetBool(string key, bool state)
	{
		PlayerPrefs.SetInt (key, state ? 1 : 0);
	}

	public static bool GetBool(string key, bool defState)
	{
		int val = PlayerPrefs.GetInt (key, defState ? 1 : 0);
		// Any stored value other than 1 reads back as false.
		if (val == 1)
			return true;
		else
			return false;
	}
}
