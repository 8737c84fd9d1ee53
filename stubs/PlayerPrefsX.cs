// Stand-in for the PlayerPrefsX helper script (long values on PlayerPrefs): a long is kept as two
// ints under key+"_lowBits" and key+"_highBits", so it never clashes with an int under key itself.
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetLong(string key, long value)
    {
        PlayerPrefs.SetInt(key + "_lowBits", (int)(value & 0xFFFFFFFFL));
        PlayerPrefs.SetInt(key + "_highBits", (int)(value >> 32));
    }

    public static long GetLong(string key, long defaultValue)
    {
        int lowBits = PlayerPrefs.GetInt(key + "_lowBits", (int)(defaultValue & 0xFFFFFFFFL));
        int highBits = PlayerPrefs.GetInt(key + "_highBits", (int)(defaultValue >> 32));
        return ((long)highBits << 32) | (uint)lowBits;
    }
}
