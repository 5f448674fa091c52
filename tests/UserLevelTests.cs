/*
 * Tests how a level ends and the screens for user-created levels. Blast supplies a scene builder
 * with the finish trigger, blast objects, controls, level target and body trigger, then loads that
 * scene. Wheel sends a tagged collider into the finish trigger. Browser, Board and List build the
 * editor-levels browser and the downloaded or created level lists by filling the public fields
 * those components read. LevelServer.Published, PlayerPrefs keys and Host.Reachability supply
 * their data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UserLevelTests
{
    static Finishblast Blast(string scene)
    {
        Finishblast blast = null;
        // The builder runs when Game.Load loads the scene. blast is assigned inside the builder
        // and stays null until then.
        Host.Scene(scene, () =>
        {
            Scenes.Make("Controls");
            Scenes.Make("Leveltarget");
            blast = Scenes.Add<Finishblast>("Finish");
            blast.blastobj = Scenes.Make("Blast1").transform;
            Scenes.Make("Spark", blast.blastobj);
            blast.blastobj2 = Scenes.Make("Blast2").transform;
            // The complete page is handed to the body trigger, and the editor and user level tests
            // check whether it becomes active.
            Scenes.Add<BodyTriggerCs>("Body").levelCompletePage = Scenes.Make("CompletePage", null, false);
        });
        Game.Load(scene);
        return blast;
    }

    static void Wheel(Finishblast blast, string tag)
    {
        GameObject wheel = Scenes.Make("Wheel");
        wheel.tag = tag;
        // The collider goes in through SendMessage, as a trigger contact would deliver it, so the
        // wheel's tag and the static crash flag decide what happens.
        blast.gameObject.SendMessage("OnTriggerEnter", wheel.AddComponent<Collider>());
    }

    [Fact]
    public void FrontWheelFiresFireworksThenLoadsLevelComplete()
    {
        // Level 1 ends in NewLevelComplete and level 13 in Gamewin. A front wheel finishes at once
        // and moves Controls to x 10. Fireworks appear by 0.6 s, and the next scene loads by 4.4
        // s.
        foreach ((int level, string next) in new[] { (1, "NewLevelComplete"), (13, "Gamewin") })
        {
            Game.Reset();
            Menu.Levelnumber = level;
            Finishblast blast = Blast("Level");
            Wheel(blast, "Frontwheel");
            Assert.True(Finishblast.isfinished);
            Assert.Equal(new Vector3(10, 0, 0), GameObject.Find("Controls").transform.position);
            Host.Run(0.6f);
            Assert.True(GameObject.Find("FireworksEffect"));
            Host.Run(3.8f);
            Assert.Equal(next, Application.loadedLevelName);
        }
    }

    [Fact]
    public void CrashOrOtherTagDoesNotFinish()
    {
        foreach (bool crash in new[] { true, false })
        {
            Game.Reset();
            // A front wheel during a crash, or a rear wheel without one, does not finish the level
            // even after 4.5 s.
            Motorcycle_Controller.crash = crash;
            Finishblast blast = Blast("Level");
            Wheel(blast, crash ? "Frontwheel" : "Rearwheel");
            Host.Run(4.5f);
            Assert.False(Finishblast.isfinished);
            Assert.Equal("Level", Application.loadedLevelName);
        }
    }

    [Fact]
    public void EditorAndUserLevelsCompleteThroughBodyTrigger()
    {
        // Each case starts with 4 levels played and the editor's current level set to 4. After 3.1
        // s the complete page shows. Only a non-daily LEVEL_USERS run raises the played count to
        // 5, and 1.5 s later the same scene is still loaded.
        foreach ((string scene, bool daily) in new[] { ("LevelEditor", false), ("LEVEL_USERS", true), ("LEVEL_USERS", false) })
        {
            Game.Reset();
            Menu.Isdialymode = daily;
            PlayerPrefs.SetInt(PlayerPrefManager.Editor_levelsplayed, 4);
            SliderControlVertical.currentlevel_editor = 4;
            Wheel(Blast(scene), "Frontwheel");
            Host.Run(3.1f);
            Assert.True(BodyTriggerCs.mee.levelCompletePage.activeSelf);
            Assert.Equal(scene == "LEVEL_USERS" && !daily ? 5 : 4, PlayerPrefs.GetInt(PlayerPrefManager.Editor_levelsplayed));
            Host.Run(1.5f);
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void DownloadedLevelUnlocksNextOnlyWhenHighestWasBeaten()
    {
        Game.Reset();
        BodyTriggerCs body = null;
        // body is used right after Host.Build, so the builder has run by the time it returns.
        Host.Build(() => (body = Scenes.Add<BodyTriggerCs>("Body")).levelCompletePage = Scenes.Make("CompletePage", null, false));
        // With the played count at 3, finishing level 2 shows the complete page but keeps 3.
        // Finishing level 3, the highest reached, raises the count to 4.
        PlayerPrefs.SetInt(PlayerPrefManager.Editor_levelsplayed, 3);
        SliderControlVertical.currentlevel_editor = 2;
        body.Downloadedlevel();
        Assert.True(body.levelCompletePage.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt(PlayerPrefManager.Editor_levelsplayed));
        SliderControlVertical.currentlevel_editor = 3;
        body.Downloadedlevel();
        Assert.Equal(4, PlayerPrefs.GetInt(PlayerPrefManager.Editor_levelsplayed));
    }

    /// <summary>
    /// Fills every field SliderControlVertical reads: the level and tile templates under separate
    /// View parents, two scrollbars, a hidden board with five text rows, three page buttons, and
    /// the Top and New tab buttons. It then advances one frame before the tests read the built
    /// lists.
    /// </summary>
    static SliderControlVertical Browser()
    {
        SliderControlVertical browser = null;
        Host.Build(() =>
        {
            Scenes.Add<LevelParser>("LevelParser");
            browser = Scenes.Add<SliderControlVertical>("Browser");
            browser.levelsCode = new List<string>();
            browser.CreatedPlayerName = new List<string>();
            browser.totalPlayes = new List<string>();
            browser.sliderpage = Scenes.Make("Grid");
            browser.newusersliderPage = Scenes.Make("NewGrid");
            browser.loadingAnim = Scenes.Make("LoadingAnim");
            browser.headTxt = Scenes.Add<Text>("Head");
            browser.dataErrorText = Scenes.Add<Text>("DataError");
            // The level template's children are a Play button, a Number text and a Lock, in that
            // order. The tests read child 0 as the button and child 2 as the lock.
            browser.levelObj = Scenes.Make("LevelItem", Scenes.Make("View", Scenes.Make("Levels").transform).transform, false);
            Scenes.Add<Button>("Play", browser.levelObj.transform);
            Scenes.Add<Text>("Number", browser.levelObj.transform);
            Scenes.Make("Lock", browser.levelObj.transform);
            browser.refObj = Scenes.Make("Tile", Scenes.Make("View", Scenes.Make("Tiles").transform).transform, false);
            browser.refObj.AddComponent<Tile>().srNoTxt = Scenes.Add<Text>("No", browser.refObj.transform);
            browser._scroller = Scenes.Add<Scrollbar>("Scroll");
            browser._scrollerNew = Scenes.Add<Scrollbar>("ScrollNew");
            browser.levelBoard = Scenes.Make("Board", null, false);
            for (int i = 0; i < 5; i++)
                Scenes.Add<Text>("Line" + i, browser.levelBoard.transform);
            browser.sortListObject = Scenes.Make("Sort");
            for (int i = 0; i < 3; i++)
                Scenes.Add<Button>("Page" + i, browser.sortListObject.transform);
            browser.TopBtns = new[] { Scenes.Add<Button>("Top"), Scenes.Add<Button>("New") };
        });
        Host.Frame();
        return browser;
    }

    /// <summary>
    /// Reads the text of one board row. Rows 1 to 4 hold the code, creator, play count and level
    /// label.
    /// </summary>
    static string Board(SliderControlVertical browser, int line)
    {
        return browser.levelBoard.transform.GetChild(line).GetComponent<Text>().text;
    }

    [Fact]
    public void EditorLevelsBrowserShowsLevelsBoardTabsAndStartsLevel()
    {
        Game.Reset();
        PlayerPrefs.SetInt(PlayerPrefManager.Editor_levelsplayed, 2);
        // Three published levels whose played value is the code length, so each reads 4.
        foreach (string code in new[] { "AB12", "CD34", "EF56" })
            LevelServer.Published.Add(new LVO { levelname = code, uname = "by" + code, played = code.Length + "" });
        SliderControlVertical browser = Browser();
        // With 2 levels played, Level3 shows its lock and its button is not interactable, while
        // Level2's lock is hidden.
        Transform level3 = GameObject.Find("Level3").transform;
        Assert.True(level3.GetChild(2).gameObject.activeSelf);
        Assert.False(level3.GetChild(0).GetComponent<Button>().interactable);
        Assert.False(GameObject.Find("Level2").transform.GetChild(2).gameObject.activeSelf);

        // Tab 1 is the new-levels list, and its grid is expected to hold 101 children. Opening
        // Level1 there reports that data is not available. Tab 0 is the top list, whose third tile
        // shows 3.
        browser.ShowLevelsList(1);
        Assert.Equal("New user created levels", browser.headTxt.text);
        Assert.Equal(101, browser.newusersliderPage.transform.childCount);
        browser.OpenLevel(GameObject.Find("Level1"));
        Assert.Equal("Data not available...pls check the internet...", browser.dataErrorText.text);
        browser.ShowLevelsList(0);
        Assert.Equal("Top user created levels", browser.headTxt.text);
        Assert.Equal("3", GameObject.Find("Button2").GetComponent<Tile>().srNoTxt.text);

        // Board rows 1 to 4 show CD34, its creator, plays 4 and Level 2. Starting it joins CD34 to
        // the stored codes with an underscore, loads LEVEL_USERS and clears daily mode.
        browser.OpenLevel(GameObject.Find("Level2"));
        Assert.Equal(new[] { "CD34", "byCD34", "plays 4", "Level 2" }, new[] { Board(browser, 1), Board(browser, 2), Board(browser, 3), Board(browser, 4) });
        PlayerPrefs.SetString("ulevelss", "AB12");
        browser.StartCreatedlevelGame(browser.levelBoard.transform.GetChild(1).gameObject);
        Host.Frame();
        Assert.Equal("LEVEL_USERS", Application.loadedLevelName);
        Assert.Equal("AB12_CD34", PlayerPrefs.GetString("ulevelss"));
        Assert.False(Menu.Isdialymode);
    }

    [Fact]
    public void EditorLevelsBrowserWithoutDataOrNetwork()
    {
        Game.Reset();
        // Without a network, the browser shows a network error and opening a level reports missing
        // data. Asking the parser for an unknown code logs an error and loads no scene.
        Host.Reachability = NetworkReachability.NotReachable;
        SliderControlVertical browser = Browser();
        Assert.Equal("Network Error..Pls check Internet..", browser.dataErrorText.text);
        browser.OpenLevel(GameObject.Find("Level1"));
        Assert.Equal("Data not available...pls check the internet...", browser.dataErrorText.text);

        LevelParser.mee.getLevelDataAt("ZZ99", true);
        Host.Frame();
        Assert.Equal("", Application.loadedLevelName);
        Assert.Contains("Error: No level data for ZZ99", Host.Logged);
    }

    /// <summary>
    /// Sets fields by reflection so one builder serves both list types: SliderControlHorizontal
    /// names its page field sliderpage and SlidercreatelvlControlHorizontal names it sliderpager.
    /// The aa array holds the two sprites Sky1 and Sky2. The Downloaded template gets only a sky
    /// image. Any other item name gets every child a created-level item shows or hides.
    /// </summary>
    static T List<T>(string item) where T : MonoBehaviour, new()
    {
        T list = null;
        Host.Build(() =>
        {
            list = Scenes.Add<T>("List");
            GameObject refObj = Scenes.Make(item, null, false);
            typeof(T).GetField("refObj").SetValue(list, refObj);
            typeof(T).GetField(typeof(T) == typeof(SliderControlHorizontal) ? "sliderpage" : "sliderpager").SetValue(list, Scenes.Make("Page"));
            typeof(T).GetField("_scroller").SetValue(list, Scenes.Add<Scrollbar>("Scroll"));
            typeof(T).GetField("aa").SetValue(list, new[] { new Sprite { name = "Sky1" }, new Sprite { name = "Sky2" } });
            if (item == "Downloaded")
                refObj.AddComponent<prevDonloaded>().myLvlGui = Scenes.Add<Image>("Sky", refObj.transform);
            else
            {
                prevCreated created = refObj.AddComponent<prevCreated>();
                created.createlvlGui = Scenes.Add<Image>("Sky", refObj.transform);
                created.totalPlays = Scenes.Add<Text>("Plays", refObj.transform);
                created.createdlvlcode = Scenes.Add<Text>("Code", refObj.transform);
                created.editlvl = Scenes.Make("Edit", refObj.transform);
                created.published = Scenes.Make("Published", refObj.transform);
                created.playBtn = Scenes.Make("Play", refObj.transform);
                created.sharebtn = Scenes.Make("Share", refObj.transform);
            }
        });
        return list;
    }

    [Fact]
    public void DownloadedLevelsListOneButtonPerStoredCodeBuiltOnce()
    {
        Game.Reset();
        SliderControlHorizontal list = List<SliderControlHorizontal>("Downloaded");
        // With no stored codes the list stays empty. With AB12_CD34 it makes one item per code,
        // even when called twice. CD34's skybox number 1 selects the second sprite, Sky2.
        list.setDownloadedItems();
        Assert.Equal(0, list.sliderpage.transform.childCount);

        Game.Reset();
        PlayerPrefs.SetString("ulevelss", "AB12_CD34");
        PlayerPrefs.SetInt("CD34skyboxnumber", 1);
        list = List<SliderControlHorizontal>("Downloaded");
        list.setDownloadedItems();
        list.setDownloadedItems();
        Assert.Equal(2, list.sliderpage.transform.childCount);
        prevDonloaded second = list.sliderpage.transform.GetChild(1).GetComponent<prevDonloaded>();
        Assert.Equal("CD34", second.levelName);
        Assert.Equal("Sky2", second.myLvlGui.overrideSprite.name);
    }

    [Fact]
    public void CreatedLevelsListShowsPublishedAndEditableLevels()
    {
        Game.Reset();
        // AB12 has no published flag, so it shows only its edit button. CD34 is published, so it
        // shows play, share, its play count 6 and its code, with editing hidden.
        PlayerPrefs.SetString("createulevels", "AB12_CD34");
        PlayerPrefs.SetString("CD34ispublished", "true");
        PlayerPrefs.SetString("CD34playcount", "6");
        SlidercreatelvlControlHorizontal list = List<SlidercreatelvlControlHorizontal>("Created");
        list.setCreatedItems();
        Assert.Equal(2, list.sliderpager.transform.childCount);
        prevCreated draft = list.sliderpager.transform.GetChild(0).GetComponent<prevCreated>();
        prevCreated published = list.sliderpager.transform.GetChild(1).GetComponent<prevCreated>();
        Assert.True(draft.editlvl.activeSelf);
        Assert.False(draft.playBtn.activeSelf || draft.sharebtn.activeSelf || draft.totalPlays.gameObject.activeSelf || draft.createdlvlcode.gameObject.activeSelf);
        Assert.False(published.editlvl.activeSelf);
        Assert.True(published.playBtn.activeSelf && published.sharebtn.activeSelf && published.totalPlays.gameObject.activeSelf && published.createdlvlcode.gameObject.activeSelf);
        Assert.Equal("6", published.totalPlays.text);
    }
}
