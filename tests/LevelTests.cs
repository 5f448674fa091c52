using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LevelStartSpawnsChosenBikeDressed()
    {
        Game.Reset();
        // The jacket stays at 1 from Game.Reset, which is why the expected textures are Helmet3,
        // Jacket1 and Pant2.
        BikeUpgrade.current_bike = 2;
        BikeUpgrade.current_helmet = 3;
        BikeUpgrade.current_pant = 2;
        Game.Load("InGame");
        Assert.Equal("Bike2", RBike.obj.name);
        Assert.True(RBike.obj.gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 1, 0), RBike.obj.transform.position);
        StuntController stuntRider = RBike.obj.GetComponentsInChildren<StuntController>()[0];
        // Both outfits, the bike's own renderers and the stunt rider's, must carry the same chosen
        // textures.
        foreach (Renderer[] parts in new[] { new[] { RBike.obj.helmet, RBike.obj.jacket, RBike.obj.pant }, new[] { stuntRider.helmet, stuntRider.jacket, stuntRider.pant } })
            Assert.Equal(new[] { "Helmet3", "Jacket1", "Pant2" }, System.Array.ConvertAll(parts, p => p.material.mainTexture.name));
    }

    [Fact]
    public void MultiplayerCountsDownFollowsBikesOnMapAndStoresSafePoints()
    {
        Game.Reset();
        Menu_BikeMaster.IsMultiPlayer = Menu_BikeMaster.Is_Ai = true;
        // Race is built as InGame plus a Connecting loader and an AI opponent whose child collider
        // is tagged Opponent.
        Host.Scene("Race", () =>
        {
            Scenes.Add<loading>("Connecting");
            GameObject opponent = Scenes.Add<RBikeOpponent>("AI_Player").gameObject;
            Scenes.Add<Collider2D>("BikeCollisionBody", opponent.transform).gameObject.tag = "Opponent";
            Scenes.InGame();
        });
        // Unlike Game.Load, no frame follows the load, so the paused state and CONNECTING text are
        // checked before any frame has run.
        Host.Load("Race");
        BikeUpgrade race = BikeUpgrade.Instance;
        Assert.True(BikeUpgrade.IsGamePaused);
        Assert.Equal("CONNECTING", race.StartText.text);
        Assert.False(GameObject.Find("Connecting"));
        foreach (string shown in new[] { "1", "2", "3", "Go" })
        {
            // With the AI opponent, 1 shows after a single step and each later count a second
            // apart; the game stays paused through Go and resumes one second later.
            Host.Run(shown == "1" ? Host.Step : 1f);
            Assert.Equal(shown, race.StartText.text);
            Assert.True(BikeUpgrade.IsGamePaused);
        }
        Host.Run(1f);
        Assert.False(BikeUpgrade.IsGamePaused);
        Assert.False(race.StartText.gameObject.activeSelf);

        RBike.obj.transform.position = new Vector3(50, 1, 0);
        RBikeOpponent.Instance.transform.position = new Vector3(25, 1, 0);
        Host.Frame();
        // Bikes at x 50 and 25 put their map pointers at 500 and 250, ten times each x in this
        // scene.
        Assert.Equal(500f, race.PointerSelf.transform.localPosition.x, 3);
        Assert.Equal(250f, race.PointerOpponent.transform.localPosition.x, 3);

        Collider2D opponentBody = RBikeOpponent.Instance.GetComponentsInChildren<Collider2D>()[0];
        Game.Touch("CheckpointTrigger", RBike.obj.GetComponentsInChildren<Collider2D>()[0]);
        Game.Touch("CheckpointTrigger", opponentBody);
        // Each racer keeps its own safe point from the checkpoint, and the single-player save
        // point stays at zero in multiplayer.
        Assert.Equal(new Vector3(50, 1, 0), RBike.obj.SafePointPos_MultiPlayer);
        Assert.Equal(new Vector3(50, 1, -.03364044f), RBikeOpponent.Instance.Safepoint_op);
        Assert.Equal(Vector3.zero, GameController.savepoint);

        Menu_BikeMaster.Is_Ai = false;
        Host.Load("Race");
        race = BikeUpgrade.Instance;
        // Without the AI, the text reads WAITING after two seconds, and the count begins only
        // after StartGame, with 1 a full second later.
        Host.Run(2f);
        Assert.StartsWith("WAITING", race.StartText.text);
        race.StartGame();
        foreach (string shown in new[] { "1", "2", "3", "Go" })
        {
            Host.Run(1f);
            Assert.Equal(shown, race.StartText.text);
        }
    }

    [Fact]
    public void StuntsShowIconHelpOnceAndCycle()
    {
        Game.Reset();
        Game.Load("InGame");
        BikeUpgrade level = BikeUpgrade.Instance;
        GameObject help = GameController.Instance.StuntHelpPage;
        Assert.False(level.StuntImg.activeSelf);
        // The icon is hidden until ShowStuntIcon; the help page shows only with the first icon and
        // closes once a stunt is done.
        level.ShowStuntIcon();
        Assert.Equal("Stunt1", level.StuntImg.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.True(help.activeSelf);
        level.ShowStunt();
        Assert.Equal(1, GameController.StuntDone);
        Assert.False(help.activeSelf);
        Assert.False(level.StuntImg.activeSelf);

        level.ShowStuntIcon();
        Assert.False(help.activeSelf);
        Assert.Equal("Stunt2", level.StuntImg.GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Eight more stunts bring StuntDone to 9, after which the icon is back to Stunt1, so the
        // icons cycle.
        for (int i = 0; i < 8; i++)
            level.ShowStunt();
        level.ShowStuntIcon();
        Assert.Equal("Stunt1", level.StuntImg.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(9, GameController.StuntDone);
    }

    [Fact]
    public void CheckpointStarAndBombReactToTheBike()
    {
        Game.Reset();
        Game.Load("InGame");
        AudioSource effects = SoundManager.obj.SOURCE2;
        BikeTrigger checkpoint = GameObject.Find("CheckpointTrigger").GetComponent<BikeTrigger>();
        Game.Touch("CheckpointTrigger", Game.Part("BikeCollisionBody"));
        Assert.Equal(new Vector3(50, 1, 0), GameController.savepoint);
        Assert.Equal(Color.white, checkpoint.savePointLight.material.color);
        Assert.Equal(Color.green, checkpoint.savePointLight2.color);
        Assert.Equal("Effect7", effects.clip.name);
        effects.Stop();
        // A second touch plays no sound, so the checkpoint reacts only the first time.
        Game.Touch("CheckpointTrigger", Game.Part("BikeCollisionBody"));
        Assert.False(effects.isPlaying);

        Game.Touch("StarTrigger", Game.Part("BikeCollisionBody"));
        Assert.Equal(1, GameController.starsCollected);
        // The star is looked for only after a frame, since it need not leave the scene during the
        // touch itself.
        Host.Frame();
        Assert.False(GameObject.Find("Star"));

        // A touch by the bike body leaves the bomb and bike in place; only the rear wheel sets it
        // off.
        Game.Touch("BombShape", Game.Part("BikeCollisionBody"));
        Host.Frame();
        Assert.True(GameObject.Find("Bomb"));
        Assert.True(RBike.obj.gameObject.activeSelf);

        Game.Touch("BombShape", Game.Part("coll_rear_wheel"));
        Assert.False(RBike.obj.gameObject.activeSelf);
        Assert.True(InGameUIManager.Obj._resumepage.gameObject.activeSelf);
        Assert.True(GameController.IsresumePage);
        Assert.Equal(new Vector3(70, 1, 0), GameObject.Find("FireExplosion").transform.position);
        Assert.Equal("Effect8", effects.clip.name);
        Host.Frame();
        Assert.False(GameObject.Find("Bomb"));
    }

    [Fact]
    public void FinishOpensLevelCompleteAndUnlocksNextLevel()
    {
        Game.Reset();
        Scenes.Add<AdManager>("AdManager");
        PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 1);
        Game.Load("InGame");
        GameObject finish = GameObject.Find("Finish");
        LevelCompletePage page = InGameUIManager.Obj._levelcompletepage;
        // An object tagged Player that is not the bike does not open the page, so the Player tag
        // alone is not enough.
        GameObject ai = Scenes.Make("AI_Player");
        ai.tag = "Player";
        finish.SendMessage("OnCollisionEnter", new Collision(ai));
        Assert.False(page.gameObject.activeSelf);

        Time.timeScale = 0;
        finish.SendMessage("OnCollisionEnter", new Collision(RBike.obj.gameObject));
        Assert.True(page.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(Vector3.one, GameController.savepoint);
        // Unlocked levels go from 1 to 2; reopening the page with 3 stored leaves 3, so reopening
        // does not lower a higher stored count.
        Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
        PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 3);
        page.Open();
        Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));

        page.MoreGames();
        Assert.Contains("AdManager: more games", Host.Logged);
        // Next shows the loading page at once; the Menu scene is in place only after the next
        // frame.
        page.Next();
        Assert.True(InGameUIManager.Obj._loadingpage.gameObject.activeSelf);
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void PausePageStopsTimeUntilContinueAndRetryOpensFailPage()
    {
        Game.Reset();
        Game.Load("InGame");
        InGameUIManager.Obj.ShowPausepage();
        // With the pause page open, a second of running leaves Time.time unchanged, so time is
        // stopped.
        float paused = Time.time;
        Host.Run(1f);
        Assert.Equal(paused, Time.time);
        InGameUIManager.Obj._pausepage.ContinueTheGame();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(InGameUIManager.Obj._pausepage.gameObject.activeSelf);

        InGameUIManager.Obj.ShowPausepage();
        InGameUIManager.Obj._pausepage.Retry();
        Assert.True(InGameUIManager.Obj._levelfailpage.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ResumePageCountsDownToFailPage()
    {
        Game.Reset();
        Game.Load("InGame");
        ResumePage page = InGameUIManager.Obj._resumepage;
        InGameUIManager.Obj.ShowResumePage();
        Host.Run(2f);
        // Half the fill after 2 s fits a countdown of about 4 s, which has run out by 4.1 s and
        // opened the fail page.
        Assert.InRange(page.FillImage.fillAmount, 0.45f, 0.55f);
        Assert.False(InGameUIManager.Obj._levelfailpage.gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.False(page.gameObject.activeSelf);
        Assert.False(GameController.IsresumePage);
        Assert.True(InGameUIManager.Obj._levelfailpage.gameObject.activeSelf);
    }

    [Fact]
    public void ResumeByVideoOrNowReloadsLevelUnlessVideoNotWatched()
    {
        Game.Reset();
        Scenes.Add<AdManager>("AdManager");
        Game.Load("InGame");
        InGameUIManager.Obj.ShowResumePage();
        // With the plain AdManager the video does not count as watched, so the fail page opens
        // instead of a reload.
        InGameUIManager.Obj._resumepage.WatchVideoToContinue();
        Assert.True(InGameUIManager.Obj._levelfailpage.gameObject.activeSelf);

        foreach (bool byVideo in new[] { true, false })
        {
            Game.Reset();
            Scenes.Add<PaidAdManager>("AdManager");
            Game.Load("InGame");
            GameController before = GameController.Instance;
            InGameUIManager.Obj.ShowResumePage();
            if (byVideo)
                InGameUIManager.Obj._resumepage.WatchVideoToContinue();
            else
                InGameUIManager.Obj._resumepage.ResumeNow();
            Host.Frame();
            Assert.Equal("InGame", Application.loadedLevelName);
            Assert.NotSame(before, GameController.Instance);
            Assert.False(GameController.IsresumePage);
        }
    }

    [Fact]
    public void LevelFailPageShowsTargetAndDoneStunts()
    {
        Game.Reset();
        Scenes.Add<AdManager>("AdManager");
        LevelselectionPage.CurrentLevel = 3;
        Game.Load("InGame");
        GameController.StuntDone = 2;
        InGameUIManager.Obj.ShowLevelFailPage();
        LevelFailPage page = InGameUIManager.Obj._levelfailpage;
        // The target shown for level 3 is StuntTarget[2], the entry at the level number minus one.
        Assert.Equal(GameController.StuntTarget[2].ToString(), page.TargetStunt.text);
        Assert.Equal("2", page.StuntPerformed.text);
        Assert.Contains("AdManager: actions for LF, level 3, score 0", Host.Logged);
        page.MoreGames();
        Assert.Contains("AdManager: more games", Host.Logged);
        page.Next();
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
