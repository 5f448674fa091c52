/*
 * Tests the menu flow through the Game, Host and Scenes helpers: the timed splash scene, which
 * page the menu opens, the level-selection grid with its locks and scroll offset, selecting
 * unlocked and locked levels with unpaid and paid purchases, and the upgrade page. Each test calls
 * Game.Reset first. Several tests then change static flags or PlayerPrefs between loads, so the
 * order of steps inside a test matters. OpenSelection and LevelPart give the selection tests one
 * way to open the page and to reach a level cell's named child.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Loads Menu, opens the level-selection page held by UIManager.Obj, and advances one frame
    /// before returning it.
    /// </summary>
    static LevelselectionPage OpenSelection()
    {
        Game.Load("Menu");
        LevelselectionPage page = UIManager.Obj._levelselectionpage;
        page.Open();
        Host.Frame();
        return page;
    }

    /// <summary>
    /// Searches the direct children of one level cell by name. The level number is 1-based, so
    /// level 3 reads child index 2 of LevelsParent. Returns null when no child has the name.
    /// </summary>
    static T LevelPart<T>(LevelselectionPage page, int level, string part) where T : Component
    {
        foreach (Transform child in page.LevelsParent.transform.GetChild(level - 1))
            if (child.name == part)
                return child.GetComponent<T>();
        return null;
    }

    [Fact]
    public void SplashPlaysFadesInTitleAndLoadsMenuAfterFourSeconds()
    {
        Game.Reset();
        Game.Load("Premenu");
        Assert.True(GameObject.Find("Premenu").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // After 2.1 s the title is expected to be fully opaque (alpha 1 to three decimals) while
        // Premenu is still loaded. After a further 2 s, 4.1 s in all, Menu has loaded.
        Host.Run(2.1f);
        Assert.Equal(1f, GameObject.Find("Title").GetComponent<Renderer>().material.color.a, 3);
        Assert.Equal("Premenu", Application.loadedLevelName);
        Host.Run(2f);
        Assert.Equal("Menu", Application.loadedLevelName);

        Game.Reset();
        // With runWithOutStop cleared, 5 s passes without leaving Premenu, so the timed switch
        // depends on this flag.
        Premenu.runWithOutStop = false;
        Game.Load("Premenu");
        Host.Run(5f);
        Assert.Equal("Premenu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuOpensMenuPageOrLevelSelectionWhenBackFromLevel()
    {
        Game.Reset();
        Scenes.Add<AdManager>("AdManager");
        Game.Load("Menu");
        Assert.True(UIManager.Obj._menupage.gameObject.activeSelf);
        Assert.False(UIManager.Obj._levelselectionpage.gameObject.activeSelf);
        // The added AdManager is expected to log a line naming the Menu scene, level 1 and score
        // 0.
        Assert.Contains("AdManager: actions for Menu, level 1, score 0", Host.Logged);

        // Setting isFromIngame before reloading makes Menu open level selection instead of the
        // main menu page.
        InGameUIManager.isFromIngame = true;
        Game.Load("Menu");
        Assert.False(UIManager.Obj._menupage.gameObject.activeSelf);
        Assert.True(UIManager.Obj._levelselectionpage.gameObject.activeSelf);
    }

    [Fact]
    public void LevelSelectionShowsLocksAndShiftsListByUnlockedCount()
    {
        Game.Reset();
        LevelselectionPage page = OpenSelection();
        // A fresh state stores one unlocked level, so level 1 has no lock and level 2 shows one.
        Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Assert.Equal("Level 3", LevelPart<Text>(page, 3, "Text").text);
        Assert.False(LevelPart<Image>(page, 1, "Lock").enabled);
        Assert.True(LevelPart<Image>(page, 2, "Lock").enabled);

        // Expected x offset of the level list by unlocked count: 4 keeps 0, 5 and 10 give -1212,
        // 11 and 15 give -2400. For each count, that level's lock is hidden, while level 15's lock
        // and the unlock-all button stay visible until all 15 are unlocked.
        foreach ((int count, float x) in new[] { (4, 0f), (5, -1212f), (10, -1212f), (11, -2400f), (15, -2400f) })
        {
            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, count);
            page.AssignLocks();
            Assert.Equal(x, page.LevelsParent.transform.localPosition.x);
            Assert.False(LevelPart<Image>(page, count, "Lock").enabled);
            Assert.Equal(count < 15, LevelPart<Image>(page, 15, "Lock").enabled);
            Assert.Equal(count < 15, page.UnlockAllBtn.activeSelf);
        }
    }

    [Fact]
    public void UnlockedLevelLoadsInGame()
    {
        Game.Reset();
        LevelselectionPage page = OpenSelection();
        // Level 1 is unlocked, so the loading page shows at once and InGame loads one frame later
        // with CurrentLevel set to 1.
        page.SelectLevel(1);
        Assert.True(UIManager.Obj._loadingpage.gameObject.activeSelf);
        Host.Frame();
        Assert.Equal("InGame", Application.loadedLevelName);
        Assert.Equal(1, LevelselectionPage.CurrentLevel);
    }

    [Fact]
    public void LockedLevelGoesToPurchaseWhichStaysUnpaid()
    {
        Game.Reset();
        Scenes.Add<AdManager>("AdManager");
        LevelselectionPage page = OpenSelection();
        // With one level unlocked, level 5 is locked, so selecting it starts the purchase of item
        // 2. This AdManager reports the purchase as not paid, and the scene, the unlock count and
        // the lock stay unchanged.
        page.SelectLevel(5);
        Host.Frame();
        Assert.Contains("AdManager: buy item 2: not paid", Host.Logged);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Assert.True(LevelPart<Image>(page, 5, "Lock").enabled);
    }

    [Fact]
    public void PaidPurchaseUnlocksAllLevels()
    {
        Game.Reset();
        // PaidAdManager is registered under the same AdManager name. Its purchase sets the unlock
        // count to 15 without an extra frame, and the locks and the unlock-all button update at
        // once.
        Scenes.Add<PaidAdManager>("AdManager");
        LevelselectionPage page = OpenSelection();
        page.SelectLevel(5);
        Assert.Equal(15, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        Assert.False(LevelPart<Image>(page, 15, "Lock").enabled);
        Assert.False(page.UnlockAllBtn.activeSelf);
    }

    [Fact]
    public void UpgradePageShowsChosenBikeAndOutfit()
    {
        Game.Reset();
        Game.Load("Menu");
        UIManager.Obj.ShowUpgradePage();
        Assert.False(UIManager.Obj._menupage.gameObject.activeSelf);
        BikeUpgrade_Menu upgrade = UIManager.Obj._upgradepage.GetComponent<BikeUpgrade_Menu>();
        Assert.True(upgrade.bikes[0].activeSelf);

        // UpdateBike(2) shows bike index 2, and that rider's helmet, jacket and pant textures end
        // in 3.
        upgrade.UpdateBike(2);
        RBike_Upgrade rider = upgrade.bikes[2].GetComponent<RBike_Upgrade>();
        Assert.True(upgrade.bikes[2].activeSelf);
        Assert.Equal("Helmet3", rider.helmet.material.mainTexture.name);
        Assert.Equal("Jacket3", rider.jacket.material.mainTexture.name);
        Assert.Equal("Pant3", rider.pant.material.mainTexture.name);
    }
}
