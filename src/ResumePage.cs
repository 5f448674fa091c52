/*
 * Offers a timed chance to continue after a failure. Open starts a repeating countdown that drains
 * FillImage, and when the countdown runs out the level-fail page opens. A successful reward video
 * reloads the current scene through ResumeNow, while a failed video goes straight to the fail
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Resume page.
/// </summary>

public class ResumePage : MonoBehaviour {

    public Image FillImage;
    private float fillamount = 100;

    void Start()
    {
    }
    #region Button

    /// <summary>
    /// Open this instance.
    /// </summary>
    public void Open()
    {
        gameObject.SetActive(true);
        fillamount = 100;

        CancelInvoke("StartCountDown");

        fillamount = 100;
        // Runs every 0.01 s and removes 0.25 on each call, so the bar empties after 400 calls; the
        // CancelInvoke above keeps a second Open from stacking a second countdown.
        InvokeRepeating("StartCountDown", 0, 0.01f);

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.PreLF, 1, 0);
        }
    }

    /// <summary>
    /// Close this instance.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
        GameController.IsresumePage = false;
    }


    void StartCountDown()
    {
        fillamount -= 0.25f;

        // The fill is only updated while the amount is positive, so the image stops at its last
        // value of 0.0025 rather than showing empty.
        if (fillamount > 0)
        {
            FillImage.fillAmount = fillamount / 100;
        }

        if (fillamount <= 0)
        {
            CancelInvoke("StartCountDown");
            Close();
            InGameUIManager.Obj.ShowLevelFailPage();
        }
    }

    public void WatchVideoToContinue()
    {
        if (AdManager.instance)
        {
            AdManager.instance.ShowRewardVideoWithCallback(delegate (bool result)
            {
                if (result)
                {
                    CancelInvoke("StartCountDown");
                    ResumeNow();
                }
                else
                {
                    CancelInvoke("StartCountDown");
                    Close();
                    InGameUIManager.Obj.ShowLevelFailPage();
                }
            });
        }
    }

    public void ResumeNow()
    {
        CancelInvoke("StartCountDown");
        fillamount = 100; //reset Fill image..

        Close();
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    #endregion
    void Update()
    {
    }
}
