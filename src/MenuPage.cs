/*
 * Shows and hides the main menu panel; opening it also tells the ad manager, when one exists, that
 * the menu is showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuPage : MonoBehaviour
{
    public MenuPage()
    {       
    }

    void Awake()
    {
    }

    void Start()
    {

    }
    public void Open()
    {
        gameObject.SetActive(true);
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Menu, LevelselectionPage.CurrentLevel, 0);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
    void Update()
    {
    }
}
