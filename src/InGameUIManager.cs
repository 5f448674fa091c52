/*
 * Holds the in-game result, loading, pause and resume pages and opens each on request through the
 * static Obj, which is set in Start, so callers need that Start to have run first.
 */
using UnityEngine;

public class InGameUIManager : MonoBehaviour
{

    public static InGameUIManager Obj = null;

    public LevelCompletePage _levelcompletepage;
    public LevelFailPage _levelfailpage;
    public LoadingPage _loadingpage;
    public PausePage _pausepage;
    public ResumePage _resumepage;
    public static bool isFromIngame;
    void Start()
    {
        Obj = this;
        isFromIngame = true;
    }
    void Update()
    {

    }
    public void ShowLevelCompletePage()
    {
        _levelcompletepage.Open();

    }
    public void ShowLevelFailPage()
    {
        _levelfailpage.Open();

    }
    public void ShowLoadingPage()
    {
        _loadingpage.Open();
    }
    public void ShowPausepage()
    {
        _pausepage.Open();
    }
    public void ShowResumePage()
    {
        // Sets the shared resume flag before opening; ResumePage.Close clears it again.
        GameController.IsresumePage = true;
        _resumepage.Open();
    }

}
