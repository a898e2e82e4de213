// The host's part of loading a scene: Unity would read these objects from the menu scene and the
// level scene; here they are built, with the game's own scripts, as those scenes hold them.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the menu scene and level scene as object trees for the host. Menu and Level create
/// objects through Make and Solid, add the game's scripts and wire their fields, then return the
/// scripts the host needs in a MenuScene or LevelScene. Program calls Menu at start, and
/// Engine.Frame reports each level load, after which Program calls Menu or Level again.
/// AddComponent runs a script's Awake at once, and OnEnable too if its object is active, so both
/// run before the fields below are set. Only Start, at the next Engine.Frame, sees the finished
/// wiring.
/// </summary>
public class MenuScene
{
    public Menu_UIController Menu;
    public DetectPlayerShop Shop;
    public Shop_ui Display;
    public LoadingTimer Intro;
    public QuitApp Quit;
    public PolicyBtnScript Policy;
}

public class LevelScene
{
    public GameManager Game;
    public UIController UI;
    public Objective Objective;
    public GameObject Player, Sword, Fist, EnemyPrefab;
    public SneakBtn Sneak;
    public Text EnemyCount;
}

public static class Scenes
{
    /// <summary>
    /// The tag is set at creation and activeness is set last, after parenting. An object made
    /// inactive has no script on it yet, so no OnEnable fires here.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        if (parent)
            made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    // An object with the collider that triggers need.
    public static GameObject Solid(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject made = Make(name, parent, true, tag);
        made.AddComponent<Collider>();
        return made;
    }

    public static MenuScene Menu()
    {
        var scene = new MenuScene();
        GameObject canvas = Make("Canvas");
        Menu_UIController menu = scene.Menu = Make("MenuUI", canvas).AddComponent<Menu_UIController>();
        menu.MenuPanel = Make("MenuPanel", canvas);
        menu.LevelPanel = Make("LevelPanel", canvas, false);
        menu.ShopPanel = Make("ShopPanel", canvas, false);
        menu.Loading = Make("Loading", canvas, false);
        menu.crossImage = Make("CrossImage", canvas);
        menu.Coins = Make("Coins", canvas).AddComponent<Text>();
        // Locks[i] is named Lock(i+1), so Program reports level 3 as open when Locks[2] is
        // inactive. The locks sit under the inactive LevelPanel, so only activeSelf, not
        // activeInHierarchy, tells them apart.
        menu.Locks = new GameObject[10];
        for (int i = 0; i < menu.Locks.Length; i++)
            menu.Locks[i] = Make("Lock" + (i + 1), menu.LevelPanel);
        scene.Policy = Make("PolicyBtn", menu.MenuPanel).AddComponent<PolicyBtnScript>();
        Make("Reward").AddComponent<RewardScript>();

        // The quit prompt lives on with its popup across levels.
        scene.Quit = Make("QuitApp").AddComponent<QuitApp>();
        // Engine's Load destroys only root objects that are not kept, together with their
        // children, so the popup shares whatever happens to its QuitApp root.
        scene.Quit.ExitPopup = Make("ExitPopup", scene.Quit.gameObject, false);

        GameObject intro = Make("Intro", canvas);
        scene.Intro = Make("IntroAnimation", intro).AddComponent<LoadingTimer>();
        scene.Intro.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "Intro" };
        scene.Intro.Sound = new AudioClip { name = "Slash" };
        scene.Intro.SoundObj = Make("MenuSound", null, false);
        scene.Intro.SoundObj.AddComponent<AudioSource>();

        // The shop: a turning display of three fighters and three weapons, and the stand that
        // inspects whichever one is turned into it.
        scene.Display = Make("Display").AddComponent<Shop_ui>();
        DetectPlayerShop shop = scene.Shop = Make("ShopStand").AddComponent<DetectPlayerShop>();
        shop.TotalPlayers = new GameObject[3];
        shop.TotalGuns = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Fighter and weapon i share the name i + 1 and differ only by tag.
            // Transform.Find("1") on the display returns the fighter, because it is added first.
            shop.TotalPlayers[i] = Solid("" + (i + 1), scene.Display.gameObject, "Player");
            shop.TotalGuns[i] = Solid("" + (i + 1), scene.Display.gameObject, "gun");
        }
        shop.imgCharacter = new[] { new Sprite { name = "Select" }, new Sprite { name = "Selected" } };
        shop.imgGuns = new[] { new Sprite { name = "Equip" }, new Sprite { name = "Equipped" } };
        shop.Prices = new[] { new Sprite { name = "600" }, new Sprite { name = "800" }, new Sprite { name = "1000" } };
        shop.CharacterBtn = Make("CharacterBtn", canvas);
        shop.CharacterBtn.AddComponent<Image>();
        shop.GunsBtn = Make("GunsBtn", canvas);
        shop.GunsBtn.AddComponent<Image>();
        shop.popup = Make("CharacterPopup", canvas, false);
        shop.popup2 = Make("WeaponPopup", canvas, false);
        shop.HeaderTxt = Make("Header", canvas).AddComponent<Text>();
        shop.Age = Make("Age", canvas).AddComponent<Text>();
        shop.Height = Make("Height", canvas).AddComponent<Text>();
        shop.HitPoints = Make("HitPoints", canvas).AddComponent<Text>();
        shop.UnlockCharBtn = Make("UnlockCharBtn", shop.popup);
        shop.UnlockCharBtn.AddComponent<Image>();
        shop.UnlockGunBtn = Make("UnlockGunBtn", shop.popup2);
        shop.UnlockGunBtn.AddComponent<Image>();
        shop.NotEnough = Make("NotEnough", canvas, false);
        return scene;
    }

    public static LevelScene Level()
    {
        var scene = new LevelScene();
        GameObject canvas = Make("Canvas");
        // EnemyAI finds this object by the name EnemyCount, and GameObject.Find sees only active
        // objects. It must therefore stay active, under an active canvas, and keep its name.
        scene.EnemyCount = Make("EnemyCount", canvas).AddComponent<Text>();

        scene.Player = Solid("Player", null, "Player");
        scene.Player.AddComponent<PlayerScript_R>();
        scene.Player.AddComponent<Animator>();
        // The sword is a child of the player, so it keeps its offset as the player moves. Its
        // weapon tag sets it apart from the untagged Fist.
        scene.Sword = Solid("Sword", scene.Player, "weapon");
        scene.Sword.AddComponent<PlayerAttack>();
        Make("Sparks", scene.Sword, false).AddComponent<ParticleSystem>();
        scene.Fist = Solid("Fist", scene.Player);
        scene.Fist.AddComponent<PlayerAttack>();

        scene.Sneak = Make("SneakBtn", canvas, false).AddComponent<SneakBtn>();
        scene.Sneak.Player = scene.Player;
        scene.Sneak.EnemyCount = scene.EnemyCount;

        // The enemy prefab: it waits inactive until OnSight wakes its EnemyAI.
        GameObject enemy = scene.EnemyPrefab = Solid("Enemy", null, "Enemy");
        // An inactive root, so FindGameObjectsWithTag("Enemy") never counts the prefab itself,
        // since that search sees only active objects.
        enemy.SetActive(false);
        enemy.AddComponent<EnemyAI>().enabled = false;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<bl_MiniMapItem>();
        Solid("EnemyVision", enemy).AddComponent<OnSight>();
        GameObject sneakZone = Solid("SneakZone", enemy);
        sneakZone.AddComponent<SneakAttack>().SneakBtn = scene.Sneak.gameObject;
        // This is set while every parent is at the origin, so it becomes the local offset (0, 0,
        // -1) from the zone. Copy carries that offset over to each spawned enemy.
        Make("PlayerPos", sneakZone).transform.position = new Vector3(0, 0, -1);
        // Enemy points at the prefab root. Instantiate remaps references into the copied tree, so
        // in a spawned enemy it points at that copy.
        Solid("Hand", enemy).AddComponent<EnemyhandAttack>().Enemy = enemy;
        Solid("Blade", enemy, "weapon").AddComponent<EnemyhandAttack>().Enemy = enemy;

        // Ten levels, each with its start point, its exit and, for level 1, two spawn points.
        var levels = new GameObject[10];
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = Make("Level" + (i + 1), null, false);
            // Level i+1 starts at (100i, 0, 5) and exits at (100i, 0, 50). For example, level 3
            // has its start at (200, 0, 5) and its exit at (200, 0, 50).
            Make("StartPoint", levels[i]).transform.position = new Vector3(100 * i, 0, 5);
            GameObject exit = Solid("EndPoint", levels[i]);
            exit.transform.position = new Vector3(100 * i, 0, 50);
            exit.AddComponent<EndPointComplete>();
        }
        // Spawn points exist only for level 1, under its inactive Level1 object, so tag searches
        // find them only once that level is active.
        Make("EnemiesPos", levels[0], true, "EnemiesPos").transform.position = new Vector3(0, 0, 20);
        Make("EnemiesPos", levels[0], true, "EnemiesPos").transform.position = new Vector3(5, 0, 30);

        // PlayerScript_R finds this object by the name UIController in its Start, so the name must
        // stay.
        UIController ui = scene.UI = Make("UIController", canvas).AddComponent<UIController>();
        ui.PausePanel = Make("PausePanel", canvas, false);
        ui.CompletePanel = Make("CompletePanel", canvas, false);
        ui.FailPanel = Make("FailPanel", canvas, false);
        ui.loading = Make("Loading", canvas, false);
        scene.Objective = Make("Objective", canvas).AddComponent<Objective>();
        scene.Objective.obj = scene.Objective.gameObject.AddComponent<Text>();
        ui.Objective = scene.Objective.gameObject;
        // The spawner is an inactive root. Its script's Awake runs at AddComponent, but its Start
        // runs only after something activates it.
        ui.GeneratePrisoners = Make("Spawner", null, false);
        GeneratePrisoners spawner = ui.GeneratePrisoners.AddComponent<GeneratePrisoners>();
        spawner.EnemyPrefab = enemy;
        spawner.EnemyCntTxt = scene.EnemyCount;

        // Its Awake runs before Levels, Ninja_Player and EnemyCount are set below. Its Start, at
        // the next frame, sees them.
        scene.Game = Make("GameManager").AddComponent<GameManager>();
        scene.Game.Levels = levels;
        scene.Game.Ninja_Player = scene.Player;
        scene.Game.EnemyCount = scene.EnemyCount;
        return scene;
    }
}
