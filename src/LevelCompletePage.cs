/*
 * Shows the level-complete panel, records progress by raising the unlocked level count, notifies
 * the ad manager when one exists, and returns to the Menu scene on Next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCompletePage : MonoBehaviour
{
    void Start()
    {

    }
    public void Open()
    {
        gameObject.SetActive(true);
        Time.timeScale = 1;
        GameController.savepoint = Vector3.one;

        // Only ever raises the count: finishing level 3 with 3 unlocked stores 4, while replaying
        // level 1 with 4 unlocked leaves 4 as it is.
        if (LevelselectionPage.CurrentLevel >= PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK))
        {
            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, LevelselectionPage.CurrentLevel + 1);
        }

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LC, LevelselectionPage.CurrentLevel, GameController.TotalScore);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    public void Next()
    {
        Close();
        InGameUIManager.Obj.ShowLoadingPage();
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
