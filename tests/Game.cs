using UnityEngine;
using Xunit;

// The tests share the engine stand-in's state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Resets the engine and the scripts' static state, then registers the game's scenes.
static class Game
{
    public static void Reset()
    {
        Host.Reset();
        Scenes.Register();
        LevelServer.Published.Clear();
        InGameUIManager.isFromIngame = false;
        LevelselectionPage.CurrentLevel = 1;
        Menu_BikeMaster.IsMultiPlayer = Menu_BikeMaster.Is_Ai = false;
        BikeUpgrade.IsGamePaused = false;
        BikeUpgrade.current_bike = BikeUpgrade.current_helmet = BikeUpgrade.current_jacket = BikeUpgrade.current_pant = 1;
        SoundManager.ismutemusic = SoundManager.ismutesound = false;
        Motorcycle_Controller.crash = Menu.Isdialymode = false;
        Menu.Levelnumber = 1;
        Premenu.runWithOutStop = true;
        GameController.savepoint = Vector3.zero;
    }

    public static void Load(string scene)
    {
        Host.Load(scene);
        Host.Frame();
    }

    public static void Touch(string trigger, Collider2D other)
    {
        GameObject.Find(trigger).SendMessage("OnTriggerEnter2D", other);
    }

    public static Collider2D Part(string name)
    {
        return GameObject.Find(name).GetComponent<Collider2D>();
    }
}

// Only test code makes the library answer paid and watched.
class PaidAdManager : AdManager
{
    protected override bool Paid(int item) { return true; }
    protected override bool Watched() { return true; }
}
