/*
 * PlayerPrefs key names, plus an int read that returns defaultVal when the key is missing.
 */
using UnityEngine;

public class PlayerPrefManager
{
    public const string musicKEY = "music";
    public const string Editor_levelsplayed = "Editor_levelsplayed";

    public static int getIntVal(string key, int defaultVal)
    {
        return PlayerPrefs.GetInt(key, defaultVal);
    }
}
