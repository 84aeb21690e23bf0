/*
 * Builds the game's scenes in code and registers them in the order Splash, MainMenu, InGame, which
 * gives them build indices 0, 1 and 2. Each builder makes objects with Make, adds the game's
 * scripts, then fills the scripts' public fields with those objects. AddComponent sends Awake at
 * once, so a script's Awake runs before its fields are filled here. Start comes only with the
 * first Frame after the builder returns. MainMenu and InGame both begin with Services, so the
 * sound controller and ad object exist in either scene.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, built in code as the editor would hold them: Splash (0), MainMenu (1)
/// and InGame (2).
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register("Splash", Splash);
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("InGame", InGame);
    }

    /// <summary>
    /// Every object made here joins Engine's object list, so it is found, updated and removed with
    /// its scene. Each lies at y 0, with only x and z given.
    /// </summary>
    static GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, 0, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// An object that takes part in contacts.
    /// </summary>
    static GameObject Solid(string name, float x = 0, float z = 0, string tag = "Untagged")
    {
        GameObject g = Make(name, x, z, tag);
        // The collider lets the host's touch command pass this object to OnTriggerEnter; without
        // one the other side gets null.
        g.AddComponent<Collider>();
        return g;
    }

    static Text Label(string name, bool active = true)
    {
        return Make(name, active: active).AddComponent<Text>();
    }

    static void Splash()
    {
        Make("Splash").AddComponent<Splash>();
    }

    /// <summary>
    /// The sound controller and the ad stand-in that both the menu and the race find.
    /// </summary>
    static void Services()
    {
        GameObject sound = Make("SoundController");
        SoundController controller = sound.AddComponent<SoundController>();
        controller.audioLoop = sound.AddComponent<AudioSource>();
        controller.audioPlayOneShoot = sound.AddComponent<AudioSource>();
        // Each public AudioClip field of SoundController gets a clip named after the field, so the
        // printed AudioSource lines read as menuMusic or btnClickSound.
        foreach (FieldInfo clip in typeof(SoundController).GetFields())
            if (clip.FieldType == typeof(AudioClip))
                clip.SetValue(controller, new AudioClip { name = clip.Name });
        Make("IntegrationManager").AddComponent<IntegrationManager>();
    }

    static void MainMenu()
    {
        Services();
        GameObject menu = Make("MainMenu");
        MainMenu main = menu.AddComponent<MainMenu>();
        UIController ui = menu.AddComponent<UIController>();
        // The chained assignment gives MainMenu and UIController the same panel object, so either
        // script's switch acts on the one panel.
        main.MainPanel = ui.mainMenu = Make("MainPanel");
        main.SettingPanel = ui.settings = Make("SettingPanel", active: false);
        Settings settings = main.SettingPanel.AddComponent<Settings>();
        settings.soundImg = Make("soundImg").AddComponent<Image>();
        settings.musicImg = Make("musicImg").AddComponent<Image>();
        // Index 0 is named off and index 1 on; the tests read these names back to tell each
        // switch's state.
        settings.ImgList = new[] { new Sprite { name = "off" }, new Sprite { name = "on" } };
        main.exitPanel = ui.exit = Make("ExitPanel", active: false);
        main.exitPanel.AddComponent<Quit>();
        ui.levelSelection = Make("LevelSelection", active: false);
        main.ParentLoadingPanel = Make("LoadingParent");
    }

    static GameObject[] Markers(string name, float z)
    {
        // Two markers 100 apart along z: Markers("Patch1Position", 700) gives Patch1Positiona at z
        // 700 and Patch1Positionb at z 800, both at x -127.
        return new[] { Make(name + "a", -127, z), Make(name + "b", -127, z + 100) };
    }

    static void InGame()
    {
        Services();
        GameObject ui = Make("UIManager");
        UIManagers managers = ui.AddComponent<UIManagers>();
        managers.PausePanel = ui.AddComponent<UIManager>().pause = Make("PausePanel", active: false);
        managers.PausePanel.AddComponent<Pause>();
        managers.GameOverPanel = Make("GameOverPanel", active: false);

        GameObject generator = Make("LocalCarsGen");
        CarGeneration generation = generator.AddComponent<CarGeneration>();
        generation.carModel = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Engine.Prefab keeps the car model out of the object list and skips Awake on it, so
            // the models are never found, updated or removed; only copies made from them join the
            // scene.
            GameObject car = generation.carModel[i] = Engine.Prefab("car" + i);
            car.tag = "localCar";
            car.AddComponent<CarAutomoving>();
            car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            car.AddComponent<Collider>();
        }
        generation.Patch1Position = Markers("Patch1Position", 700);
        generation.Patch2Position = Markers("Patch2Position", 1200);
        generation.Patch3Position = Markers("Patch3Position", 1700);

        GameObject player = Solid("player", -153);
        // Turned 180 degrees about y, so Translate reverses x and z: a step of (0, 0, 1) moves the
        // player by (0, 0, -1).
        player.transform.rotation = Quaternion.Euler(0, 180, 0);
        generation.player = player;
        move drive = player.AddComponent<move>();
        timer clock = player.AddComponent<timer>();
        player.AddComponent<Rigidbody>();
        drive.speed = 5;
        drive.LocalCarsGen = generator;
        drive.UIManager = clock.UIManager = ui;
        drive.DestoryText = clock.DestoryText = Make("DestoryText", active: false);
        drive.patche = new GameObject[4];
        drive.HealthImage = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Road i sits at z 400·i, that is 0, 400, 800 and 1200, with its checkpoint boundary
            // 300 further on. Parenting the boundary keeps its world place now, and from then on
            // it moves, and is removed, with its road.
            drive.patche[i] = Make("road" + i, -127, 400 * i);
            Solid("boundary" + i, -127, 400 * i + 300, "checkpoint").transform.parent = drive.patche[i].transform;
            drive.HealthImage[i] = Make("HealthImage" + i);
        }
        drive.coinText = Label("coinText");
        drive.Miles = Label("Miles");
        drive.listCoin = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            drive.listCoin[i] = Solid("coin" + i, -127, 200 + 50 * i, "coin");
            drive.listCoin[i].AddComponent<pickup>();
        }
        drive.coinPosition = new Transform[3];
        drive.Coin = Engine.Prefab("Coin");
        drive.Coin.tag = "coin";
        drive.Coin.AddComponent<Collider>();
        drive.Coin.AddComponent<pickup>();
        drive.DustEffect = Engine.Prefab("DustEffect");
        drive.PowerEffect = new[] { Make("PowerEffect", active: false) };
        clock.timeText = Label("timeText");
        clock.levelTime = new float[] { 30 };
        clock.TimeAdderText = Label("TimeAdderText", false).gameObject;

        Solid("Magnet", -101, 600, "Magnet");
        Solid("powerUp", -153, 600, "powerUp");
        Solid("marker1", -127, 500, "1");
        Solid("marker2", -127, 1000, "2");
        Solid("marker3", -127, 1500, "3");
        Solid("checkPoint", -127, 1000, "checkPoint");
        Make("dumpy").AddComponent<MovementOFDumpy>();
        Solid("Destroyer").AddComponent<Destory>().manager = generator;
        Solid("CoinDestroyer").AddComponent<DestoryCoin>();
        Make("patches").AddComponent<patches>();
    }
}
