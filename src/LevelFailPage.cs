/*
 * Shows the level-fail panel with the current level's stunt target beside the stunts performed,
 * notifies the ad manager when one exists, and returns to the Menu scene on Next.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelFailPage : MonoBehaviour
{

    public Text TargetStunt;
    public Text StuntPerformed;

    void Start()
    {

    }
    public void Open()
    {
        gameObject.SetActive(true);
        Time.timeScale = 1;

        // StuntTarget is zero-based while CurrentLevel starts at 1, so level 1 reads
        // StuntTarget[0]; CurrentLevel must stay within the array's length.
        TargetStunt.text = GameController.StuntTarget[LevelselectionPage.CurrentLevel - 1].ToString();
        StuntPerformed.text = GameController.StuntDone.ToString();


        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LF, LevelselectionPage.CurrentLevel, 0);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    public void Next()
    {
        InGameUIManager.Obj.ShowLoadingPage();
        Close();
        SceneManager.LoadScene("Menu");
    }
    public void MoreGames()
    {
        if (AdManager.instance)
        {
            AdManager.instance.ShowMoreGames();
        }
    }
    void Update()
    {

    }
}
