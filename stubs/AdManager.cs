// Stand-in for the AdManager ads and in-app purchase library (not the library itself): it logs what
// the pages ask of it. No ad can be shown and nothing can be bought here: a purchase answers unpaid
// and a reward video answers not watched.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    public enum PageType { Menu, LvlSelection, LC, LF, PreLF }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void RunActions(PageType page, int level, int score)
    {
        Debug.Log("AdManager: actions for " + page + ", level " + level + ", score " + score);
    }

    public void ShowMoreGames()
    {
        Debug.Log("AdManager: more games");
    }

    public void BuyItem(int item, bool flag, Action<bool> callback)
    {
        bool paid = Paid(item);
        Debug.Log("AdManager: buy item " + item + (paid ? ": paid" : ": not paid"));
        if (callback != null)
            callback(paid);
    }

    public void ShowRewardVideoWithCallback(Action<bool> callback)
    {
        bool watched = Watched();
        Debug.Log("AdManager: reward video " + (watched ? "watched" : "not watched"));
        callback(watched);
    }

    protected virtual bool Paid(int item)
    {
        return false;
    }

    protected virtual bool Watched()
    {
        return false;
    }
}
