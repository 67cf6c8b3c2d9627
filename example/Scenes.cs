// The engine's part: the game's scenes, built in code in place of the editor's scene files.
// Art and sounds are blank placeholders: a clip, sprite or sound is only its name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Vuforia;
using Object = UnityEngine.Object;

/// <summary>
/// Builds every scene from code when the engine asks for one by name. Register must run before the
/// first LoadScene, because it sets Engine.BuildScene and the scene list.
/// </summary>
public static class Scenes
{
    /// <summary>Objects whose showing and hiding the host prints: panels, popups, windows, messages.</summary>
    public static List<GameObject> Watched = new List<GameObject>();
    /// <summary>Animators whose clip the host prints: the health and power bars.</summary>
    public static List<tk2dSpriteAnimator> WatchedClips = new List<tk2dSpriteAnimator>();

    /// <summary>
    /// Each name here is a scene of its own and also the prefix for that world's Intro and Loader
    /// scenes.
    /// </summary>
    static readonly string[] worlds = { "Barritas", "Pinguinos", "Chocorrol", "Skate" };

    public static void Register()
    {
        // The build order is Splash 0, MainMenu 1, MirariaEye 2, Christmas 3, then the worlds 4 to
        // 7, then the Intro and Loader pairs in world order: BarritasIntro 8, BarritasLoader 9,
        // and so on. Program loads index 0 at start.
        Engine.Scenes.Clear();
        Engine.Scenes.AddRange(new[] { "Splash", "MainMenu", "MirariaEye", "Christmas" });
        Engine.Scenes.AddRange(worlds);
        foreach (string world in worlds)
            Engine.Scenes.AddRange(new[] { world + "Intro", world + "Loader" });
        Engine.BuildScene = Build;
    }

    static void Build(string name)
    {
        // Drops references to objects destroyed with the previous scene before the new scene adds
        // its own, so the watch lists do not grow from scene to scene.
        Watched.RemoveAll(go => !go);
        WatchedClips.RemoveAll(anim => !anim);
        // Christmas matches none of these branches, so loading it builds an empty scene.
        if (name == "Splash")
            Splash();
        else if (name == "MainMenu")
            MainMenu();
        else if (name == "MirariaEye")
            AR();
        else if (worlds.Contains(name))
            World(name);
        else if (name.EndsWith("Intro") || name.EndsWith("Loader"))
            Make("LevelLoader").AddComponent<LevelLoader>();
    }

    // ---------- helpers ----------

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        // A given position is local to the parent, or world space for a root object. The active
        // flag is applied last, so objects made inactive start hidden.
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static GameObject Watch(GameObject go)
    {
        // Returns its argument so that it can wrap a Make call inline.
        Watched.Add(go);
        return go;
    }

    static tk2dSpriteAnimationClip Clip(string name, float length = 1, bool loop = false, int eventFrame = -1)
    {
        // Without arguments a clip lasts one second, does not loop and has an eventFrame of -1.
        return new tk2dSpriteAnimationClip { name = name, length = length, loop = loop, eventFrame = eventFrame };
    }

    static tk2dSpriteAnimator Animate(GameObject go, params tk2dSpriteAnimationClip[] clips)
    {
        tk2dSpriteAnimator anim = go.AddComponent<tk2dSpriteAnimator>();
        // Clips are appended in the order given, so the first clip listed is index 0.
        anim.clips.AddRange(clips);
        return anim;
    }

    static tk2dTextMesh Text(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<tk2dTextMesh>();
    }

    static T Button<T>(string name, GameObject parent, float x = 0, float y = 0) where T : MonoBehaviour, new()
    {
        // A button is an object with a BoxCollider plus the behaviour T. T needs a parameterless
        // constructor because of the new() constraint.
        GameObject go = Make(name, parent, x, y);
        go.AddComponent<BoxCollider>();
        return go.AddComponent<T>();
    }

    static GameObject WindowButton(string name, GameObject parent, GameObject window, string message)
    {
        // Each window button stores the window object it belongs to and a message string. The
        // Accept and Yes buttons both carry "Accept".
        WindowButton button = Button<WindowButton>(name, parent);
        button.window = window;
        button.message = message;
        return button.gameObject;
    }

    static AudioClip[] Sounds<T>()
    {
        // Makes one blank clip named after each enum member, in the order Enum.GetNames returns
        // them, which is sorted by the members' values.
        return Enum.GetNames(typeof(T)).Select(n => new AudioClip { name = n }).ToArray();
    }

    /// <summary>Fills each reference a component leaves unset with a blank placeholder named after the field.</summary>
    static void Placeholders(Component c)
    {
        // Only public instance fields that are still null are filled, so anything wired before
        // this call is kept. Fields of types not handled below, such as arrays or numbers, are
        // left as they are.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) != null)
                continue;
            Type t = f.FieldType;
            // A GameObject field gets a new child of the component's object, named after the
            // field.
            if (t == typeof(GameObject))
                f.SetValue(c, Make(f.Name, c.gameObject));
            else if (t == typeof(AudioClip) || t == typeof(Sprite) || t == typeof(Material) || t == typeof(Texture))
            {
                // Activator needs a parameterless constructor on each of these four asset types.
                // The blank asset carries only its name.
                Object placeholder = (Object)Activator.CreateInstance(t);
                placeholder.name = f.Name;
                f.SetValue(c, placeholder);
            }
            else if (t.IsSubclassOf(typeof(Component)))
                f.SetValue(c, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(Make(f.Name, c.gameObject), null));
        }
    }

    static void Common()
    {
        // Every scene except Splash and the Intro and Loader scenes starts with these managers.
        // The AudioManager's music, sound and idle sources each sit on a child object of their
        // own.
        Make("ApplicationManager").AddComponent<ApplicationManager>();
        GameObject go = Make("AudioManager");
        AudioManager audio = go.AddComponent<AudioManager>();
        audio.musicSource = Make("Music", go).AddComponent<AudioSource>();
        audio.soundSource = Make("Sound", go).AddComponent<AudioSource>();
        audio.idleSource = Make("Idle sound", go).AddComponent<AudioSource>();
        // Each array holds one named clip per member of its enum.
        audio.musicTracks = Sounds<MusicTracks>();
        audio.menuSounds = Sounds<MenuSounds>();
        audio.gameSounds = Sounds<GameSounds>();
        audio.gameplayElementsSounds = Sounds<GameplayElementsSounds>();
        audio.arSounds = Sounds<ARSounds>();
    }

    static Camera MainCamera(float x, float y)
    {
        GameObject go = Make("Main Camera", null, x, y);
        // Make put the camera at z 0. Here it is moved to z -10 in world space, behind the z 0
        // plane that everything else is built on.
        go.transform.position = new Vector3(x, y, -10);
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    /// <summary>The share windows: message, age check and loading overlay. Returns the overlay.</summary>
    static GameObject Windows()
    {
        // The windows share one root carrying the WindowsManager. The returned Loading overlay is
        // used by the AR share buttons.
        GameObject root = Make("Windows");
        root.AddComponent<WindowsManager>();

        GameObject generic = Make("GenericWindow", root);
        GenericWindow window = generic.AddComponent<GenericWindow>();
        // Panels start hidden and are watched, so opening a window prints "shown
        // GenericWindowPanel".
        window.window = Watch(Make("GenericWindowPanel", generic, active: false));
        window.messageText = Text("WindowMessage", window.window);
        window.acceptButton = WindowButton("Accept", window.window, generic, "Accept");
        window.yesButton = WindowButton("Yes", window.window, generic, "Accept");
        window.noButton = WindowButton("No", window.window, generic, "No");

        GameObject age = Make("AgeWindow", root);
        AgeWindow ageWindow = age.AddComponent<AgeWindow>();
        ageWindow.window = Watch(Make("AgeWindowPanel", age, active: false));
        ageWindow.messageText = Text("AgeMessage", ageWindow.window);
        // The age field is a button with a text mesh and a link back to its window. Program's type
        // command finds it by the name "AgeInput" and fills its currentKeyboard.
        ageWindow.ageInput = Button<AgeInput>("AgeInput", ageWindow.window);
        ageWindow.ageInput.ageWindow = ageWindow;
        ageWindow.ageInput.textMesh = ageWindow.ageInput.gameObject.AddComponent<tk2dTextMesh>();
        WindowButton("AgeAccept", ageWindow.window, age, "Accept");

        // The loading overlay starts hidden and is watched, so showing it prints a line.
        GameObject loading = Watch(Make("Loading", root, active: false));
        loading.AddComponent<LoadingShare>();
        return loading;
    }

    // ---------- build index 0: the splash ----------

    static void Splash()
    {
        // The splash builds neither the common managers nor a camera: only the database, the atlas
        // loader and the splash screen.
        Make("DatabaseManager").AddComponent<DatabaseManager>();
        AtlasLoaderManager atlases = Make("AtlasLoaderManager").AddComponent<AtlasLoaderManager>();
        // The route and filenames together name the two atlas files under "atlases/".
        atlases.route = "atlases/";
        atlases.filenames = new[] { "menu.png", "worlds.png" };
        SplashScreen splash = Make("SplashScreen").AddComponent<SplashScreen>();
        // The loading message starts shown and the error starts hidden. Both are watched, so the
        // first frame prints "shown LoadingMessage".
        splash.loadingMessage = Watch(Make("LoadingMessage", splash.gameObject));
        splash.errorMessage = Watch(Make("ErrorMessage", splash.gameObject, active: false));
    }

    // ---------- build index 1: the main menu ----------

    static MainMenuButton MenuButton(string name, GameObject parent, GameObject obj1, GameObject obj2 = null)
    {
        // Each menu button stores up to two objects, obj1 and obj2. Some buttons below pass null
        // for obj1 or leave obj2 unset.
        MainMenuButton button = Button<MainMenuButton>(name, parent);
        button.obj1 = obj1;
        button.obj2 = obj2;
        return button;
    }

    static void MainMenu()
    {
        Common();
        MainCamera(0, 0);
        Make("MainMenuManager").AddComponent<MainMenuManager>();

        // Only MainPanel starts active. Every panel is watched, so each switch between panels
        // prints a hidden line and a shown line.
        GameObject main = Watch(Make("MainPanel"));
        GameObject settings = Watch(Make("SettingsPanel", active: false));
        GameObject about = Watch(Make("AboutPanel", active: false));
        GameObject worldSelect = Watch(Make("WorldSelectPanel", active: false));
        GameObject info = Watch(Make("InfoPanel", active: false));
        GameObject detect = Watch(Make("DetectPanel", active: false));
        // These three sit under settings or main. Because the host reads activeInHierarchy, they
        // print as shown only while their parent panel is also active.
        GameObject eraseConfirm = Watch(Make("EraseConfirm", settings, active: false));
        GameObject erased = Watch(Make("DataErased", settings, active: false));
        GameObject wallpapers = Watch(Make("WallpapersStore", main, active: false));

        ScoreGansipointsBar points = Make("PointsBar").AddComponent<ScoreGansipointsBar>();
        points.scoreText = Text("Score", points.gameObject);
        points.gansipointsText = Text("Gansipoints", points.gameObject);
        points.ticketsToSolvimexText = Text("Tickets", points.gameObject);

        MenuButton("Settings_btn", main, settings, about);
        MenuButton("About_btn", settings, about, settings);
        // Three objects share the name Home_btn, each under a different panel, so "click Home_btn"
        // depends on which one GameObject.Find returns.
        MenuButton("Home_btn", worldSelect, worldSelect, main);
        MenuButton("Home_btn", info, info, main);
        MenuButton("Home_btn", detect, detect, main);
        MenuButton("WorldSelector_btn", main, main, worldSelect);
        MenuButton("TatooScreen_btn", main, null);
        MenuButton("Info_btn", main, main, info);
        MenuButton("Detect_btn", main, main, detect);
        MenuButton("EraseData_btn", settings, eraseConfirm, erased);
        MenuButton("unlock_btn", settings, null);
        MenuButton("WallpapersStore_btn", main, wallpapers);
        // The four wallpaper buttons all store the points bar as their obj1.
        for (int i = 1; i <= 4; i++)
            MenuButton("BuyWallpaper" + i, wallpapers, points.gameObject);
        MenuButton("BasesText", info, null);

        Announcement announcement = Make("Announcement").AddComponent<Announcement>();
        announcement.openAnnouncementBtn = MenuButton("Announcement_btn", announcement.gameObject, announcement.gameObject).gameObject;
        // The announcement image is itself a menu button and carries a SpriteRenderer. It starts
        // hidden and is watched.
        announcement.announcementImage = MenuButton("AnnouncementImage", announcement.gameObject, announcement.gameObject).gameObject.AddComponent<SpriteRenderer>();
        announcement.announcementImage.gameObject.SetActive(false);
        Watch(announcement.announcementImage.gameObject);
        MenuButton("AnnouncementClose", announcement.announcementImage.gameObject, announcement.gameObject);
        announcement.blackScreen = Make("BlackScreen", announcement.gameObject, active: false);

        foreach (string world in worlds)
        {
            SelectLevel level = Button<SelectLevel>(world, worldSelect);
            // Unlock clips use a prefix that can differ from the world name. Skate gets
            // SolvimexUnlock and SolvimexPlay, and Chocorrol gets ChocorrolesUnlock. Each world
            // also gets a lock child with a half-second LockOpen clip.
            string unlock = world == "Skate" ? "Solvimex" : world == "Chocorrol" ? "Chocorroles" : world;
            Animate(level.gameObject, Clip(unlock + "Unlock"), Clip(unlock + "Play"));
            level.worldLock = Animate(Make(world + "Lock", level.gameObject), Clip("LockOpen", 0.5f));
        }
    }

    // ---------- the four runner worlds ----------

    static void World(string world)
    {
        Common();
        // Only Chocorrol counts as flying, and its floor sits at -3.5 instead of 0. Every height
        // in the world is measured from this floor: the character starts 0.6 above it.
        bool flying = world == "Chocorrol";
        float floor = flying ? -3.5f : 0;

        GameObject player = Make("Character", null, 0, floor + 0.6f);
        player.AddComponent<Renderer>();
        // The two air trick clips last 0.4 seconds and have an eventFrame of 9. The run, dash and
        // fly clips loop.
        Animate(player, Clip("Run", 0.5f, true), Clip("Dash", 0.5f, true), Clip("Fly", 0.5f, true),
            Clip("AirTrick", 0.4f, false, 9), Clip("AirTrick2", 0.4f, false, 9));
        player.AddComponent<CharacterController>().size = new Vector3(0.8f, 1, 1);
        player.AddComponent<TrailRenderer>().enabled = false;
        // Chocorrol gets a PropulsedCharacter and Skate a SkatingCharacter. Barritas and Pinguinos
        // get a RunningCharacter, and only runners get the jump and land smoke and the foot point
        // below.
        Character character = flying ? player.AddComponent<PropulsedCharacter>()
            : world == "Skate" ? player.AddComponent<SkatingCharacter>() : (Character)player.AddComponent<RunningCharacter>();
        character.headPosition = Make("Head", player, 0, 0.5f);
        character.glow = Make("Glow", player, active: false);
        character.startDash = Animate(Make("DashStart", player), Clip("DashStart", 0.3f)).gameObject;
        character.dieSprite = Make("DieSprite", player, active: false);
        character.dieSprite.AddComponent<DeadCharacter>();
        character.CrashParticle = Animate(Make("CrashSmoke"), Clip("Crash", 0.3f));
        if (character is RunningCharacter runner)
        {
            runner.JumpSmoke = Animate(Make("JumpSmoke"), Clip("Smoke", 0.3f));
            runner.LandSmoke = Animate(Make("LandSmoke"), Clip("Smoke", 0.3f));
            runner.footPosition = Make("Foot", player, 0, -0.5f);
        }

        // The camera sits 1.5 above the floor and follows the character. Its left boundary object
        // is at x -8.
        Camera camera = MainCamera(0, floor + 1.5f);
        CameraMovement follow = camera.gameObject.AddComponent<CameraMovement>();
        follow.player = player;
        follow.leftBoundary = Make("LeftBoundary", null, -8, 0);

        // Pinguinos gets the tutorial stretch with its split ground. Every other world gets one
        // unbroken ground from x -20 to 220.
        if (world == "Pinguinos")
            Tutorial(floor);
        else
            Ground(-20, 220, floor);
        GameObject platforms = Make("Platforms");
        // One platform at x 30, 2 above the floor, 8 wide and 0.2 thick. Its tag and its
        // OneSidedPlatform component are set together.
        GameObject platform = Make("Platform", platforms, 30, floor + 2);
        platform.tag = "OneSidedPlatform";
        platform.AddComponent<MeshCollider>().size = new Vector3(8, 0.2f, 1);
        platform.AddComponent<OneSidedPlatform>();
        platforms.AddComponent<MeshCollidersConvex>();
        // The Scenery object has its offset set to -10 on x. Scenery then builds the sky,
        // background and speed lines as separate root objects.
        Make("Scenery").AddComponent<EntireGameScroll>().offset = new Vector3(-10, 0, 0);
        Scenery(floor);

        Hud();
        GameManagerAndPopups(world);
        Pickups(floor);
        Obstacles(world, floor);
    }

    static void Ground(float from, float to, float floor)
    {
        // Ground is centred between its ends with its top at the floor. Ground(-20, 220, 0) gives
        // a box centred at x 100, y -0.5, 240 wide and 1 tall, so its top is at y 0.
        Make("Ground", null, (from + to) / 2, floor - 0.5f).AddComponent<BoxCollider>().size = new Vector3(to - from, 1, 1);
    }

    /// <summary>A trigger box tagged and named as the zone the character reads.</summary>
    static GameObject Zone(string tag, float x, float y, float width)
    {
        // The zone's object name and tag are both the given string. Its trigger box is 1 tall and
        // the given width.
        GameObject zone = Make(tag, null, x, y);
        zone.tag = tag;
        BoxCollider box = zone.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(width, 1, 1);
        return zone;
    }

    /// <summary>The opening stretch of Pinguinos: the tutorial's text, a pit that a jump clears and its warp back, and falling snow.</summary>
    static void Tutorial(float floor)
    {
        // The gap from x 20 to 22 is the pit. The warp zone, centred at 21 and 2 wide, spans it
        // just below the floor, and its target at x 18.5 stands back on the near side.
        Ground(-20, 20, floor);
        Ground(22, 220, floor);
        Zone("TutorialTextArea", 8, floor + 0.5f, 1).AddComponent<TutorialTextArea>().text = "Jump over the pit!";
        Zone("TutorialWarpZone", 21, floor - 0.55f, 2).AddComponent<TutorialWarpZone>().target = Make("WarpTarget", null, 18.5f, floor + 0.6f);
        // The advance and hide areas carry only a tag and a trigger, with no component.
        Zone("TutorialAdvanceArea", 24, floor + 0.5f, 1);
        Zone("TutorialTextAreaHide", 26, floor + 0.5f, 1);
        for (int i = 0; i < 3; i++)
        {
            // The three snow emitters sit at x 6, 13 and 20, 3 units up, each choosing between two
            // snowflake sprite names.
            Particles snow = Make("Snowflake" + i, null, 6 + i * 7, 3).AddComponent<Particles>();
            snow.gameObject.AddComponent<tk2dSprite>();
            snow.particleNames = new[] { "Snowflake1", "Snowflake2" };
            snow.averageFallSpeed = 1;
            snow.averageRotationSpeed = 90;
        }
    }

    /// <summary>The sky, a background of three pieces that leapfrog ahead, and an effect that follows the character.</summary>
    static void Scenery(float floor)
    {
        // The Clouds sky object sits 6 above the floor.
        Make("Sky", null, 0, floor + 6).AddComponent<Clouds>();
        ScrollableItems background = Make("Background").AddComponent<ScrollableItems>();
        GameObject[] pieces = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Three 20-wide pieces at x 0, 20 and 40 become the left, middle and right items, in
            // that order.
            pieces[i] = Make("BackgroundPiece" + i, background.gameObject, i * 20, floor + 3);
            pieces[i].AddComponent<Renderer>().size = new Vector3(20, 12, 1);
        }
        background.leftItem = pieces[0];
        background.midItem = pieces[1];
        background.rightItem = pieces[2];
        GameObject effect = Make("SpeedLines", null, 0, floor + 1);
        // The speed lines clip is started here, at build time, and loops.
        Animate(effect, Clip("SpeedLines", 0.5f, true)).Play();
        effect.AddComponent<CharacterParticles>();
    }

    static void Hud()
    {
        GameObject hud = Make("HUD");
        PowerUpBar power = Make("PowerUpBar", hud).AddComponent<PowerUpBar>();
        power.liquid = Make("PowerLiquid", power.gameObject);
        power.startPoint = -1;
        // The power and health bar animators are watched, so the host prints each new clip once it
        // is set, for example "HealthBar: Health5".
        WatchedClips.Add(Animate(power.gameObject, Clip("PowerupNotFull", 1, true), Clip("PowerupFull", 1, true)));
        GameObject health = Make("HealthBar", hud);
        WatchedClips.Add(Animate(health, Clip("Health5")));
        health.AddComponent<HealthBar>();
        LevelUpBar level = Make("LevelUpBar", hud).AddComponent<LevelUpBar>();
        level.liquid = Make("LevelLiquid", level.gameObject);
        // The three bar stars start hidden and are watched.
        level.star1 = Watch(Make("BarStar1", level.gameObject, active: false));
        level.star2 = Watch(Make("BarStar2", level.gameObject, active: false));
        level.star3 = Watch(Make("BarStar3", level.gameObject, active: false));
        ScoreGansipointsBar score = Make("ScoreBar", hud).AddComponent<ScoreGansipointsBar>();
        score.scoreText = Text("Score", score.gameObject);
        score.gansipointsText = Text("Gansipoints", score.gameObject);
        score.ticketsToSolvimexText = Text("Tickets", score.gameObject);
    }

    static GameBtns GameButton(string name, GameObject parent, params GameObject[] objects)
    {
        GameBtns button = Button<GameBtns>(name, parent);
        // The objects array may be empty; several buttons below pass none.
        button.objects = objects;
        return button;
    }

    static void GameManagerAndPopups(string world)
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        // The track prefix maps Chocorrol to Chocorroles, giving for example ChocorrolesTheme.
        // Enum.Parse throws if the enum has no member of that name, which stops the build.
        string tracks = world == "Chocorrol" ? "Chocorroles" : world;
        manager.themeTrack = (MusicTracks)Enum.Parse(typeof(MusicTracks), tracks + "Theme");
        manager.ambientTrack = (MusicTracks)Enum.Parse(typeof(MusicTracks), tracks + "Ambiente");
        manager.levelFragments = 6;

        manager.PopupTutorial = Watch(Make("PopupTutorial", active: false));
        Text("TutorialText", manager.PopupTutorial);
        // The pause button is watched and then hidden at once. Its first state is hidden, so
        // nothing prints for it until it is shown.
        manager.Pause = Watch(GameButton("PauseBtn", null).gameObject);
        manager.Pause.SetActive(false);
        manager.PopupPause = Watch(Make("PopupPause", active: false));
        // RestartBtn and MainMenuBtn are made again under the end-game popup, so those names
        // appear twice in the scene.
        GameButton("UnpauseBtn", manager.PopupPause);
        GameButton("RestartBtn", manager.PopupPause);
        GameButton("MainMenuBtn", manager.PopupPause);

        manager.PopupEndGame = Watch(Make("PopupEndGame", active: false));
        EndGamePopup end = manager.PopupEndGame.AddComponent<EndGamePopup>();
        // Stars, win and lose all start hidden and are watched, so the end-game result prints as a
        // list of shown lines.
        end.star1 = Watch(Make("Star1", end.gameObject, active: false));
        end.star2 = Watch(Make("Star2", end.gameObject, active: false));
        end.star3 = Watch(Make("Star3", end.gameObject, active: false));
        end.win = Watch(Make("Win", end.gameObject, active: false));
        end.lose = Watch(Make("Lose", end.gameObject, active: false));
        GameObject highScore = Make("HighScore", end.gameObject);
        highScore.AddComponent<tk2dTextMesh>();
        highScore.AddComponent<HighScoreText>();
        GameButton("RestartBtn", end.gameObject);
        GameButton("RestartWithStoreBtn", end.gameObject);
        GameButton("MainMenuBtn", end.gameObject);
        FacebookShareButtonGameplay share = Button<FacebookShareButtonGameplay>("ShareScoreBtn", end.gameObject);
        share.gameObject.AddComponent<Renderer>();
        share.objectsToShow = new GameObject[0];
        // The share button's hide list holds only the pause button, and its show list is empty.
        share.objectsToHide = new[] { manager.Pause };

        manager.PopupPowerupStore = Watch(Make("PopupPowerupStore", active: false));
        UpgradesWindow upgrades = Make("Upgrades", manager.PopupPowerupStore).AddComponent<UpgradesWindow>();
        // There is one item group per world, all starting hidden.
        upgrades.barritasItems = Make("BarritasItems", upgrades.gameObject, active: false);
        upgrades.pinguinosItems = Make("PinguinosItems", upgrades.gameObject, active: false);
        upgrades.chocorrolItems = Make("ChocorrolItems", upgrades.gameObject, active: false);
        upgrades.solvimexItems = Make("SolvimexItems", upgrades.gameObject, active: false);
        tk2dSprite[] sprites = new tk2dSprite[3];
        BoxCollider[] colliders = new BoxCollider[3];
        for (int i = 0; i < 3; i++)
        {
            // Each store button stores the upgrades object and starts with its collider off.
            // Sprites and colliders are kept in parallel arrays: index 0 becomes boton1 and
            // boton1col, and so on.
            GameBtns buy = GameButton("StoreButton" + (i + 1), upgrades.gameObject, upgrades.gameObject);
            sprites[i] = buy.gameObject.AddComponent<tk2dSprite>();
            colliders[i] = buy.GetComponent<BoxCollider>();
            colliders[i].enabled = false;
        }
        upgrades.boton1 = sprites[0];
        upgrades.boton2 = sprites[1];
        upgrades.boton3 = sprites[2];
        upgrades.boton1col = colliders[0];
        upgrades.boton2col = colliders[1];
        upgrades.boton3col = colliders[2];
        GameButton("StartGameBtn", manager.PopupPowerupStore);
        // The windows are built in every world, after the popups.
        Windows();
    }

    static void Pickups(float floor)
    {
        for (int i = 0; i < 36; i++)
        {
            // There are 36 pickups 1.5 apart, from x 4 to x 56.5. Indices 16 to 20 (x 28 to 34)
            // sit 2.8 above the floor, above the platform that spans x 26 to 34. The rest sit 0.5
            // above the floor.
            GameObject pickup = Make("Pickup" + i, null, 4 + i * 1.5f, floor + (i >= 16 && i < 21 ? 2.8f : 0.5f));
            Animate(pickup, Clip("Idle", 1, true));
            BoxCollider box = pickup.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.5f, 0.5f, 1);
            pickup.AddComponent<CollectiblePowerup>();
        }
    }

    static T Obstacle<T>(string name, float x, float y, string tag = "Destructible", GameObject parent = null) where T : MonoBehaviour, new()
    {
        // Each obstacle gets a tag (Destructible unless given), a looping name+Idle clip, an
        // Explosion clip, a trigger box and a hidden Debris child. A parent makes x and y local to
        // it.
        GameObject go = Make(name, parent, x, y);
        go.tag = tag;
        go.AddComponent<Renderer>();
        Animate(go, Clip(name + "Idle", 1, true), Clip("Explosion", 0.5f));
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        Make("Debris", go, active: false).AddComponent<DestructibleObjectParticle>();
        return go.AddComponent<T>();
    }

    static void Obstacles(string world, float floor)
    {
        float y = floor + 0.5f;
        if (world == "Barritas")
        {
            // In Barritas, a boost zone 8 wide centred at x 12 sets speed 2. The spring at x 40 is
            // tagged SpringZone with jump height 15.
            Zone("BoostZone", 12, y, 8).AddComponent<BoostZone>().speed = 2;
            SpringJump spring = Obstacle<SpringJump>("Spring", 40, floor + 0.1f, "SpringZone");
            spring.jumpHeight = 15;
            Obstacle<Box>("Box", 62, y);
            Obstacle<Barrel>("Barrel", 72, y);
            Obstacle<Cone>("Cone", 82, y);
            Obstacle<WoodenPlanks>("WoodenPlanks", 92, y);
            // In Barritas, Pinguinos and Skate, the last obstacle is a pipe at x 120 tagged
            // CrashZone.
            Obstacle<Pipe>("Pipe", 120, y, "CrashZone");
        }
        else if (world == "Pinguinos")
        {
            // The falling ice starts 3 above the floor, with its downLimit set to -2.5.
            Obstacle<HieloCae>("HieloCae", 62, floor + 3).downLimit = -2.5f;
            // The cannon is untagged and gets a third clip, CannonAttack, with eventFrame 5. Its
            // snowball is a child obstacle at local (-1, 0.5) that starts hidden.
            Cannon cannon = Obstacle<Cannon>("Cannon", 76, y, "Untagged");
            cannon.GetComponent<tk2dSpriteAnimator>().clips.Add(Clip("CannonAttack", 1, false, 5));
            cannon.snowball = Obstacle<CannonSnowball>("Snowball", -1, 0.5f, "Destructible", cannon.gameObject).gameObject;
            cannon.snowball.SetActive(false);
            Obstacle<Barrier>("Barrier", 90, y);
            Obstacle<Pipe2>("Pipe2", 120, y, "CrashZone");
        }
        else if (world == "Chocorrol")
        {
            // Chocorrol's two pipes are CrashZone obstacles at floor+1 and floor+6.
            Obstacle<PipeChocorrolChico>("TuboChico", 62, floor + 1, "CrashZone");
            Obstacle<PipeChocorrolGrande>("TuboGrande", 72, floor + 6, "CrashZone");
            Obstacle<WreckingBall>("WreckingBall", 82, floor + 4);
            Obstacle<Rock>("Rock", 92, y);
            Obstacle<CarnivorePlant>("CarnivorePlant", 102, y);
        }
        else
        {
            // The final branch serves Skate, the only world left. Its hand, thrower and tiki each
            // get an extra clip with eventFrame 5.
            Obstacle<SlapHand>("SlapHand", 62, y);
            PunchingHand hand = Obstacle<PunchingHand>("PunchingHand", 72, y);
            hand.GetComponent<tk2dSpriteAnimator>().clips.Add(Clip("HandPunch", 1, true, 5));
            hand.smoke = Animate(Make("Smoke", hand.gameObject), Clip("Smoke", 0.3f)).gameObject;
            // The thrower and the tiki follow the cannon's pattern: an untagged parent and a
            // hidden child projectile at local x -1.
            BallThrow thrower = Obstacle<BallThrow>("BallThrow", 84, y, "Untagged");
            thrower.GetComponent<tk2dSpriteAnimator>().clips.Add(Clip("BallThrow", 1, false, 5));
            thrower.ball = Obstacle<BasketBall>("BasketBall", -1, 0.5f, "Destructible", thrower.gameObject).gameObject;
            thrower.ball.SetActive(false);
            EnemyTiki tiki = Obstacle<EnemyTiki>("EnemyTiki", 96, y, "Untagged");
            tiki.GetComponent<tk2dSpriteAnimator>().clips.Add(Clip("AttackTiki", 1, false, 5));
            tiki.spear = Obstacle<GenericDestructible>("Spear", -1, 0, "Destructible", tiki.gameObject).gameObject;
            tiki.spear.SetActive(false);
            Obstacle<Pipe3>("Pipe3", 120, y, "CrashZone");
        }
    }

    // ---------- the AR viewer ----------

    static readonly Type[] modelManagers =
    {
        typeof(ZombieManager), typeof(EyeManager), typeof(WormManager), typeof(PumpkinManager), typeof(GhostsManager),
        typeof(FrankensteinManager), typeof(SolvimexVampiroManager), typeof(SolvimexVampiro2Manager), typeof(SolvimexZombieManager),
        typeof(CacheZombieManager), typeof(LoboManager), typeof(CacheZombieManager), typeof(SolvimexVampiro3Manager),
        typeof(FrankensteinManager), typeof(SolvimexVampiroManager), typeof(LoboCajaManager), typeof(LoboManager), typeof(SolvimexZombieManager)
    };

    static void Area<T>(string name, GameObject model, float y) where T : MonoBehaviour, new()
    {
        // Each touch area is a 2 by 0.9 box at the given height on the model.
        GameObject area = Make(name, model, 0, y);
        area.AddComponent<BoxCollider>().size = new Vector3(2, 0.9f, 1);
        area.AddComponent<T>();
    }

    /// <summary>
    /// modelManagers is indexed by model number, and entry i is the manager added to model i. Some
    /// types repeat, such as CacheZombieManager at 9 and 11. Model3DNames.RANDOM must not exceed
    /// the array's 18 entries.
    /// </summary>
    static GameObject Model(int index)
    {
        // The model is named by its index as a string and starts hidden. Program's target command
        // finds the models by these names.
        GameObject model = Make(index.ToString(), active: false);
        Animator animator = model.AddComponent<Animator>();
        // The manager type is chosen at run time, so AddComponent<T> is closed over it by
        // reflection.
        Component manager = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(modelManagers[index]).Invoke(model, null);
        // These fields are wired before Placeholders runs, so the placeholder pass keeps them.
        if (manager is FrankensteinManager frankenstein)
        {
            frankenstein.anim = animator;
            frankenstein.musicalNotes = new[] { Make("Notes1", model), Make("Notes2", model), Make("InstantNotes", model) };
        }
        else if (manager is SolvimexZombieManager zombie)
            zombie.anim = animator;
        else if (manager is LoboCajaManager box)
        {
            box.color1 = Color.white;
            box.intervals = new[] { 0.5f, 0.5f };
            box.thunderbolts = new[] { Make("Thunderbolt1", model), Make("Thunderbolt2", model) };
            foreach (GameObject bolt in box.thunderbolts)
                Make("Flash", bolt);
        }
        Placeholders(manager);
        if (manager is EyeManager)
            Make("Pupil", model, 0, 0.5f).AddComponent<AlwaysWatchingCamera>();
        else if (manager is GhostsManager)
        {
            AppearInXSeconds appear = model.AddComponent<AppearInXSeconds>();
            appear.time = 2;
            appear.gameObjects = new[] { Make("MoreGhosts", model, active: false) };
        }
        else if (index == (int)Model3DNames.FRANKENSTEIN)
            Placeholders(model.AddComponent<CambiaTextura>());
        // Zombie and eye models get two touch areas each. Every other model gets a single 2 by 2
        // box.
        if (manager is ZombieManager)
        {
            Area<ZombieAreas>("EyeArea", model, 0.5f);
            Area<ZombieAreas>("MouthArea", model, -0.5f);
        }
        else if (manager is EyeManager)
        {
            Area<EyeAreas>("UpperEyeArea", model, 0.5f);
            Area<EyeAreas>("LowerEyeArea", model, -0.5f);
        }
        else
            model.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        return model;
    }

    static void AR()
    {
        Common();
        // The Camera Background object is a child of the main camera.
        Make("Camera Background", MainCamera(0, 0).gameObject);
        Make("ARManager").AddComponent<ARManager>();
        Models3D models = Make("Models3D").AddComponent<Models3D>();
        // Position i of models is model i, built in index order.
        models.models = Enumerable.Range(0, (int)Model3DNames.RANDOM).Select(Model).ToArray();

        // There is one target per Model3DNames value, RANDOM included, named after the value, plus
        // a Logo target with no model.
        foreach (Model3DNames value in Enum.GetValues(typeof(Model3DNames)))
            Target(value.ToString()).modelToGet = value;
        Target("Logo");

        Button<MainMenuButton>("ExitAR_btn", null, -8, 4.3f);
        Button<TakeScreenshot>("Screenshot_btn", null, 8, 4.3f);
        GameObject loading = Windows();
        Button<FacebookShareButton>("FacebookShare_btn", null, 6.5f, -4.3f).loading = loading;
        Button<TwitterShareButton>("TwitterShare_btn", null, 8, -4.3f).loading = loading;
        FacebookLoginAssistant login = Make("FacebookLoginAssistant").AddComponent<FacebookLoginAssistant>();
        // The input blocker starts shown and the login error starts hidden. Both are watched.
        login.inputBlocker = Watch(Make("InputBlocker"));
        login.errorMessage = Watch(Make("LoginError", active: false));
        // The retry button registers a pointer-click trigger that calls LoginRetry on the login
        // assistant.
        Button<EventTrigger>("Retry_btn", login.errorMessage, 0, -3).AddTrigger(EventTriggerType.PointerClick, data => login.LoginRetry());
    }

    static DefaultTrackableEventHandler Target(string name)
    {
        // Program's target command sets its tracking status through this object's
        // TrackableBehaviour. The handler is returned so callers can set modelToGet.
        GameObject target = Make(name);
        target.AddComponent<TrackableBehaviour>();
        return target.AddComponent<DefaultTrackableEventHandler>();
    }
}
