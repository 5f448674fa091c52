using System;
using UnityEngine;

/// <summary>
/// Fetches a user-made level from the level server and starts it.
/// </summary>
public class LevelParser : MonoBehaviour
{
    public static LevelParser mee;

    void Awake()
    {
        mee = this;
    }

    public void getLevelDataAt(string code, bool isDaily)
    {
        LVO level = LevelServer.Find(code);
        if (level == null)
        {
            Debug.LogError("No level data for " + code);
            return;
        }
        Menu.Isdialymode = isDaily;
        // Downloaded levels are kept as codes joined by '_'.
        string downloaded = PlayerPrefs.GetString("ulevelss");
        if (Array.IndexOf(downloaded.Split('_'), code) < 0)
        {
            PlayerPrefs.SetString("ulevelss", downloaded.Length > 0 ? downloaded + "_" + code : code);
        }
        Application.LoadLevel("LEVEL_USERS");
    }
}
