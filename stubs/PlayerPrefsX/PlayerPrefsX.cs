// Stand-in for PlayerPrefsX (the Unify wiki "ArrayPrefs2" script): string arrays kept in PlayerPrefs,
// as the count under the key and each element under "key_i".
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetInt(key, stringArray.Length);
        for (int i = 0; i < stringArray.Length; i++) PlayerPrefs.SetString(key + "_" + i, stringArray[i]);
        return true;
    }

    public static string[] GetStringArray(string key)
    {
        string[] array = new string[PlayerPrefs.GetInt(key, 0)];
        for (int i = 0; i < array.Length; i++) array[i] = PlayerPrefs.GetString(key + "_" + i);
        return array;
    }
}
