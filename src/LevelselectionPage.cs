/*
 * Drives the level-selection screen, where unlock progress is kept in PlayerPrefs under
 * StoreManager.LEVELS_UNLOCK as the highest playable level number. Open seeds that key with 1,
 * then AssignLocks labels each level button, shows or hides its lock image and scrolls the level
 * strip toward the unlocked range. SelectLevel stores the chosen number in the static CurrentLevel
 * and loads InGame, or offers a purchase when the level is locked. A paid purchase raises the
 * count to 15 and redraws the locks through the static obj.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelselectionPage : MonoBehaviour
{

    public GameObject LevelsParent;

    private int totallevels;

    private int unlokedlevelcount;

    private GameObject LevelnumberObj;

    private static int PageOpenCount;

    /// <summary>
    /// Read by the in-game result pages; level numbers start at 1.
    /// </summary>
    public static int CurrentLevel = 1;

    /// <summary>
    /// Set in Start; UNLOCK_ALL_LEVELS refreshes the locks through it only when it is set.
    /// </summary>
    public static LevelselectionPage obj;
    public GameObject UnlockAllBtn;

    void Awake()
    {

    }

    void Start()
    {
        unlokedlevelcount = 0;
        obj = this;
    }

    public void Open()
    {
        gameObject.SetActive(true);

        if (!PlayerPrefs.HasKey(StoreManager.LEVELS_UNLOCK))
        {
            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 1);
        }

        AssignLocks();

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LvlSelection, 1, 0);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void ShowMenu()
    {
        if (UIManager.Obj)
        {
            UIManager.Obj.ShowMenuPage();
        }
    }
    public void ShowUpgradePage()
    {
        if (UIManager.Obj)
        {
            UIManager.Obj.ShowUpgradePage();
        }
    }
    public void SelectLevel(int Index)
    {
        // Level numbers are 1-based, so with 3 stored, levels 1 to 3 load and level 4 opens the
        // purchase.
        if (PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) >= Index)
        {
            Debug.Log(Index);
            CurrentLevel = Index;
            UIManager.Obj.ShowLoadingPage();
            SceneManager.LoadScene("InGame");
        }
        else
        {
            Debug.Log("Open Store page....");
            UnlockAllLevels();
        }
    }


    public void UnlockAllLevels()
    {
        Debug.Log("Unlock all here....");
        AdManager.instance.BuyItem(2, true, delegate (bool paid)
        {
            if (paid)
            {
                UNLOCK_ALL_LEVELS();
            }
        });
    }
    public static void UNLOCK_ALL_LEVELS()
    {
        PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 15);

        if (obj)
        {
            obj.AssignLocks();
        }
    }
    public void AssignLocks()
    {
        totallevels = LevelsParent.transform.childCount;

        unlokedlevelcount = PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK);

        if (PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) >= 15)
        {
            UnlockAllBtn.SetActive(false);
        }


        for (int i = 0; i < totallevels; i++)
        {
            // Each button's children are matched by name. A child named Text gets the label, and
            // one named Lock is hidden when the zero-based index i is below the unlocked count, so
            // with 3 unlocked, buttons 0 to 2 show no lock.
            for (int j = 0; j < LevelsParent.transform.GetChild(i).childCount; j++)
            {
                LevelnumberObj = LevelsParent.transform.GetChild(i).GetChild(j).gameObject;

                if (LevelnumberObj.name == "Text")
                {
                    LevelnumberObj.GetComponent<Text>().text = "Level " + (i + 1);
                }

                if (LevelnumberObj.name == "Lock")
                {
                    if (i < PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK))
                    {
                        LevelnumberObj.GetComponent<Image>().enabled = false;
                    }
                    else
                    {
                        LevelnumberObj.GetComponent<Image>().enabled = true;
                    }
                }


            }

        }

        // With 5 to 10 unlocked the strip shifts to -1212, with 11 to 15 to -2400, and otherwise
        // to 0; a count of 10 matches the first branch.
        if (unlokedlevelcount > 4 && unlokedlevelcount < 11)
        {
            LevelsParent.transform.localPosition = new Vector3(-1212, LevelsParent.transform.localPosition.y, LevelsParent.transform.localPosition.z);

        }
        else if (unlokedlevelcount > 9 && unlokedlevelcount <= 15)
        {
            LevelsParent.transform.localPosition = new Vector3(-2400, LevelsParent.transform.localPosition.y, LevelsParent.transform.localPosition.z);

        }
        else
        {
            LevelsParent.transform.localPosition = new Vector3(0, LevelsParent.transform.localPosition.y, LevelsParent.transform.localPosition.z);
        }

        unlokedlevelcount = 0;
    }
}
