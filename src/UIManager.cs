using UnityEngine;

/// <summary>
/// Holds the Menu scene's pages; each Show method opens one of them and closes the others.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Obj;

    public MenuPage _menupage;
    public LevelselectionPage _levelselectionpage;
    public GameObject _upgradepage;
    public LoadingPage _loadingpage;

    void Awake()
    {
        Obj = this;
    }

    void Start()
    {
        // Back from a level, the level selection opens instead of the menu.
        if (InGameUIManager.isFromIngame)
        {
            ClosePages();
            _levelselectionpage.Open();
        }
        else
        {
            ShowMenuPage();
        }
    }

    void ClosePages()
    {
        _menupage.Close();
        _levelselectionpage.Close();
        _upgradepage.SetActive(false);
        _loadingpage.gameObject.SetActive(false);
    }

    public void ShowMenuPage()
    {
        ClosePages();
        _menupage.Open();
    }

    public void ShowUpgradePage()
    {
        ClosePages();
        _upgradepage.SetActive(true);
    }

    public void ShowLoadingPage()
    {
        ClosePages();
        _loadingpage.Open();
    }
}
