using UnityEngine;

/// <summary>
/// In-game state of the level being played; the stunt help page is shown from here.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public static Vector3 savepoint;
    public static int starsCollected;
    public static int TotalScore;
    public static int StuntDone;
    public static bool IsresumePage;

    // Stunts to perform in each of the 15 levels; level 1 reads entry 0.
    public static int[] StuntTarget = { 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9 };

    public GameObject StuntHelpPage;

    void Awake()
    {
        Instance = this;
        starsCollected = 0;
        StuntDone = 0;
    }

    public void ShowStuntHelp(bool show)
    {
        StuntHelpPage.SetActive(show);
    }

    public void HideStuntPage()
    {
        ShowStuntHelp(false);
        BikeUpgrade.Instance.HideStuntIcon();
    }
}
