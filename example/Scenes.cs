// The scenes of the game, built in code with the objects, components and field values that the
// scene files hold in Unity. The engine stand-in builds them by name when a scene loads.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Host.Build when its scene loads, so no Awake runs until the builder
/// returns, and then only on active objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registration order sets the scene indices: Premenu 0, Menu 1, InGame 2. This must come
    /// before Host.Load, because an unregistered name loads an empty scene.
    /// </summary>
    public static void Register()
    {
        Host.Scene("Premenu", Premenu);
        Host.Scene("Menu", Menu);
        Host.Scene("InGame", InGame);
    }

    /// <summary>
    /// Makes a named object, parents it first and only then sets its active state.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Uses Object's bool conversion, so a null parent leaves the object at the root.
        if (parent)
            go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new object holding just T beside its Transform, so every component added
    /// this way sits on its own named object.
    /// </summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Makes count plain assets with a 1-based suffix: Assets&lt;Texture&gt;("Helmet", 3) gives
    /// Helmet1, Helmet2 and Helmet3.
    /// </summary>
    static T[] Assets<T>(string name, int count) where T : Object, new()
    {
        T[] assets = new T[count];
        for (int i = 0; i < count; i++)
            assets[i] = new T { name = name + (i + 1) };
        return assets;
    }

    /// <summary>
    /// Gives a rider three child renderers, helmet, jacket and pant, which RBike_Upgrade's setters
    /// retexture; it returns the rider so the calls can nest.
    /// </summary>
    static T Dress<T>(T rider) where T : RBike_Upgrade
    {
        rider.helmet = Add<Renderer>("helmet", rider.transform);
        rider.jacket = Add<Renderer>("jacket", rider.transform);
        rider.pant = Add<Renderer>("pant", rider.transform);
        return rider;
    }

    static void Premenu()
    {
        GameObject splash = Make("Premenu");
        splash.AddComponent<AudioSource>();
        splash.AddComponent<Premenu>();
        // The title starts white with zero alpha, fully transparent.
        Add<Renderer>("Title").material.color = new Color(1, 1, 1, 0);
        // The AdManager calls DontDestroyOnLoad on its object in its Awake, which keeps it through
        // later scene loads.
        Add<AdManager>("AdManager");
    }

    static void Menu()
    {
        UIManager ui = Add<UIManager>("UIManager");
        // The pages start inactive, so Build skips their Awake; UIManager.Start then opens the
        // menu or, back from a level, the level selection.
        ui._menupage = Add<MenuPage>("MenuPage", null, false);
        ui._levelselectionpage = Add<LevelselectionPage>("LevelSelectionPage", null, false);
        ui._levelselectionpage.LevelsParent = Make("Levels", ui._levelselectionpage.transform);
        // Makes fifteen buttons, Level1 to Level15, as many as GameController.StuntTarget has
        // entries, each with a Text child and an Image child named Lock.
        for (int i = 0; i < 15; i++)
        {
            GameObject button = Make("Level" + (i + 1), ui._levelselectionpage.LevelsParent.transform);
            Add<Text>("Text", button.transform);
            Add<Image>("Lock", button.transform);
        }
        ui._levelselectionpage.UnlockAllBtn = Make("UnlockAll", ui._levelselectionpage.transform);
        ui._loadingpage = Add<LoadingPage>("LoadingPage", null, false);

        // The upgrade page is a bare GameObject because UIManager only toggles its active state;
        // its BikeUpgrade_Menu holds three inactive menu bikes and three textures per garment.
        ui._upgradepage = Make("UpgradePage", null, false);
        BikeUpgrade_Menu upgrade = ui._upgradepage.AddComponent<BikeUpgrade_Menu>();
        upgrade.bikes = new GameObject[3];
        for (int i = 0; i < 3; i++)
            upgrade.bikes[i] = Dress(Add<RBike_Upgrade>("MenuBike" + (i + 1), ui._upgradepage.transform, false)).gameObject;
        upgrade.helmets = Assets<Texture>("Helmet", 3);
        upgrade.jackets = Assets<Texture>("Jacket", 3);
        upgrade.pants = Assets<Texture>("Pant", 3);
    }

    public static void InGame()
    {
        // GameController's Awake zeroes starsCollected and StuntDone at each load of this scene,
        // so the counts Program prints cover one run of the level.
        GameController game = Add<GameController>("GameController");
        game.StuntHelpPage = Make("StuntHelpPage", null, false);

        InGameUIManager pages = Add<InGameUIManager>("InGameUIManager");
        pages._levelcompletepage = Add<LevelCompletePage>("LevelCompletePage", null, false);
        pages._levelfailpage = Add<LevelFailPage>("LevelFailPage", null, false);
        pages._levelfailpage.TargetStunt = Add<Text>("TargetStunt", pages._levelfailpage.transform);
        pages._levelfailpage.StuntPerformed = Add<Text>("StuntPerformed", pages._levelfailpage.transform);
        pages._loadingpage = Add<LoadingPage>("LoadingPage", null, false);
        pages._pausepage = Add<PausePage>("PausePage", null, false);
        pages._resumepage = Add<ResumePage>("ResumePage", null, false);
        pages._resumepage.FillImage = Add<Image>("Fill", pages._resumepage.transform);

        GameObject speakers = Make("SoundManager");
        SoundManager sound = speakers.AddComponent<SoundManager>();
        // Two music sources and four effect sources share the SoundManager object; each clip set
        // is numbered from 1, for example Effect1 to Effect8.
        sound.MUSICSOURCE = new[] { speakers.AddComponent<AudioSource>(), speakers.AddComponent<AudioSource>() };
        sound.SORUCE1 = speakers.AddComponent<AudioSource>();
        sound.SOURCE2 = speakers.AddComponent<AudioSource>();
        sound.SOURCE3 = speakers.AddComponent<AudioSource>();
        sound.SOURCE4 = speakers.AddComponent<AudioSource>();
        sound.bg_music_clip = Assets<AudioClip>("Music", 2);
        sound.source1clips = Assets<AudioClip>("Ui", 2);
        sound.source2clips = Assets<AudioClip>("Effect", 8);
        sound.source3clips = Assets<AudioClip>("Rider", 2);
        sound.source4clips = Assets<AudioClip>("Engine", 2);

        // The spawn point at (0, 1, 0) holds the three playable bikes, their textures, the stunt
        // icons and the map pointers.
        BikeUpgrade spawn = Add<BikeUpgrade>("SpawnPoint");
        spawn.transform.position = new Vector3(0, 1, 0);
        spawn.bikes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each bike starts inactive and tagged Player, so none of its behaviours wakes during
            // Build.
            GameObject bike = Make("Bike" + (i + 1), null, false);
            bike.tag = "Player";
            Dress(bike.AddComponent<RBike>());
            // Each bike gets three 2D colliders; Program hands the one on BikeCollisionBody to the
            // triggers as the object that touched them.
            foreach (string collider in new[] { "BikeCollisionBody", "coll_front_wheel", "coll_rear_wheel" })
                Add<Collider2D>(collider, bike.transform);
            // The stunt rider is a dressed child of the bike; StuntController's static setters
            // retexture the one whose Awake ran last.
            Dress(Add<StuntController>("StuntRider", bike.transform));
            spawn.bikes[i] = bike;
        }
        spawn.helmets = Assets<Texture>("Helmet", 3);
        spawn.jackets = Assets<Texture>("Jacket", 3);
        spawn.pants = Assets<Texture>("Pant", 3);
        spawn.StartText = Add<Text>("StartText", null, false);
        spawn.StuntImg = Make("StuntIcon");
        spawn.StuntImg.AddComponent<Image>();
        // Nine stunt icons, Stunt1 to Stunt9.
        spawn.StuntIcons = Assets<Sprite>("Stunt", 9);
        spawn.MultiPlayerMap = Make("Map");
        spawn.PointerSelf = Make("PointerSelf", spawn.MultiPlayerMap.transform);
        spawn.PointerOpponent = Make("PointerOpponent", spawn.MultiPlayerMap.transform);
        // FinalPosition equals the Finish object's position, (100, 1, 0).
        spawn.FinalPosition = new Vector3(100, 1, 0);

        GameObject star = Make("Star");
        star.transform.position = new Vector3(20, 2, 0);
        // Program prints each trigger's parent name, so the star trigger sits under an object
        // named Star.
        Add<BikeTrigger>("StarTrigger", star.transform).Type = BikeTrigger.triggerType.isStar;

        BikeTrigger checkpoint = Add<BikeTrigger>("CheckpointTrigger", Make("Checkpoint").transform);
        // Here the trigger itself, not its Checkpoint parent, is moved to (50, 1, 0).
        checkpoint.transform.position = new Vector3(50, 1, 0);
        checkpoint.Type = BikeTrigger.triggerType.isSavePoint;
        // The checkpoint lamp starts red, and the Light sits on the trigger's own object.
        checkpoint.savePointLight = Add<Renderer>("Lamp", checkpoint.transform);
        checkpoint.savePointLight.material.color = new Color(1, 0, 0, 1);
        checkpoint.savePointLight2 = checkpoint.gameObject.AddComponent<Light>();

        GameObject bomb = Make("Bomb");
        bomb.transform.position = new Vector3(70, 1, 0);
        // The bomb at (70, 1, 0) lies between the checkpoint and the finish, but Program moves the
        // bike straight from 50 to 100, so the bomb gets no contact.
        Add<BikeTrigger>("BombShape", bomb.transform);

        // The finish gets OnCollisionEnter rather than a trigger message.
        Add<FinishTrigger>("Finish").transform.position = new Vector3(100, 1, 0);
        // The MainCamera tag is how the stub's Camera.main finds this camera.
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
    }
}
