/*
 * Tests the level scene: choosing the level, UI panels and time scale, enemy spawning, combat
 * damage and sneak kills, plus smaller scripts such as the counter meter, boat, hints and health.
 * Play stores the level choice in PlayerPrefs and loads scene 1 through Fresh.Load. Fight then
 * presses OK and runs a frame so that enemies exist. Hit and Fresh's Enter fire OnTriggerEnter as
 * a message rather than through physics, one call per hit. Damage and timings are checked by
 * counting hits, or by stepping Engine.Frame to just before and just after a threshold.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Fresh
{
    // Loads the level scene for the chosen level, as picking it in the menu does.
    static LevelScene Play(int level)
    {
        // The scene reads the chosen level from this key while it is built, so the key is stored
        // before Load.
        PlayerPrefs.SetInt("LevelSelect", level);
        return Load(1, Scenes.Level);
    }

    // Level 1 after OK, with its two enemies spawned.
    static LevelScene Fight(out GameObject[] enemies)
    {
        LevelScene scene = Play(1);
        scene.UI.OK();
        // OK starts play, and the extra frame lets the enemies spawn before they are looked up by
        // tag.
        Engine.Frame(0.1f);
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        return scene;
    }

    static void Hit(GameObject part, GameObject target, int times)
    {
        // Each Enter call is one hit: an OnTriggerEnter message to the part's object, carrying the
        // target's Collider.
        for (int i = 0; i < times; i++)
            Enter(part.transform, target);
    }

    [Fact]
    public void LevelSetupTurnsOnTheChosenLevel()
    {
        // Level 4 is index 3 of Levels. Only that level is switched on, the player stands on its
        // first child, its second child starts hidden and the counter shows one enemy.
        LevelScene scene = Play(4);
        GameObject level = scene.Game.Levels[3];
        Assert.Equal(new[] { false, false, false, true, false }, scene.Game.Levels.Take(5).Select(l => l.activeSelf));
        Assert.Equal(level.transform.GetChild(0).position, scene.Player.transform.position);
        Assert.False(level.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("1", scene.EnemyCount.text);
    }

    [Fact]
    public void ObjectiveShowsItsLevelsTextAndLeavesUnknownLevelsAlone()
    {
        PlayerPrefs.SetInt("LevelSelect", 7);
        Objective seven = Scenes.Make("Objective").AddComponent<Objective>();
        seven.obj = seven.gameObject.AddComponent<Text>();
        // The frame makes this Objective read LevelSelect as it is set now, 7. The second
        // Objective reads 11, which has no text, so its old text stays.
        Engine.Frame(0.1f);
        PlayerPrefs.SetInt("LevelSelect", 11);
        Objective unknown = Scenes.Make("Objective").AddComponent<Objective>();
        unknown.obj = unknown.gameObject.AddComponent<Text>();
        unknown.obj.text = "as it was";
        Engine.Frame(0.1f);
        Assert.Equal("Another Right Hand of Sen-Saye, Finish Her.", seven.obj.text);
        Assert.Equal("as it was", unknown.obj.text);
    }

    [Fact]
    public void LevelFlowStartsFrozenAndLoadsTheRightLevels()
    {
        LevelScene scene = Play(1);
        // The level opens frozen at time scale 0 until OK. OK switches to the prisoners panel and
        // restores scale 1, and Paused and Resume toggle between 0 and 1.
        Assert.Equal(0, Time.timeScale);
        scene.UI.OK();
        Assert.True(scene.UI.GeneratePrisoners.activeSelf);
        Assert.False(scene.UI.Objective.activeSelf);
        Assert.Equal(1, Time.timeScale);
        scene.UI.Paused();
        Assert.True(scene.UI.PausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        scene.UI.Resume();
        Assert.False(scene.UI.PausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        scene.UI.Paused();
        scene.UI.Restart();
        // Restart reloads level 1 at the end of the frame, destroying the old UI and leaving time
        // running.
        Engine.Frame(0.1f);
        Assert.False(scene.UI);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);

        // Home loads level 0 and also leaves time at scale 1.
        Play(1).UI.Home();
        Engine.Frame(0.1f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);

        scene = Play(1);
        // Next shows the loading panel and stores 1 under Menu. Level 0 replaces level 1 only
        // between 2.9 and 3.1 seconds of frames after the call.
        scene.UI.Next();
        Assert.True(scene.UI.loading.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Menu"));
        Engine.Frame(2.9f);
        Assert.Equal(1, Application.loadedLevel);
        Engine.Frame(0.2f);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void EnemiesSpawnAtEachSpawnPointWithTheirEquipment()
    {
        LevelScene scene = Play(2);
        // Three spawn points at x 0, 10 and 20. The test reads the enemies in spawn order, so the
        // third is at x 20, and the weapon and shuriken flags follow a fixed pattern by index.
        for (int i = 0; i < 3; i++)
            Scenes.Make("EnemiesPos", null, true, "EnemiesPos").transform.position = new Vector3(10 * i, 0, 0);
        scene.UI.OK();
        Engine.Frame(0.1f);
        EnemyAI[] enemies = GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<EnemyAI>()).ToArray();
        Assert.Equal("3", scene.EnemyCount.text);
        Assert.Equal(20, enemies[2].transform.position.x);
        Assert.Equal(new[] { true, false, true }, enemies.Select(e => e.WeaponOn));
        Assert.Equal(new[] { true, false, false }, enemies.Select(e => e.ShurikanOn));
    }

    [Fact]
    public void WithoutSpawnPointsTheCountIsLeftAlone()
    {
        LevelScene scene = Play(2);
        // With no EnemiesPos objects nothing spawns, and the preset count of 5 is not overwritten.
        scene.EnemyCount.text = "5";
        scene.UI.OK();
        Engine.Frame(0.1f);
        Assert.Equal("5", scene.EnemyCount.text);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
    }

    [Fact]
    public void PlayerHitsKillEnemiesAndWeaponsClash()
    {
        LevelScene scene = Fight(out GameObject[] enemies);
        // A copy of the enemy prefab, retagged Boss, to check the Boss damage rules.
        GameObject boss = Object.Instantiate(scene.EnemyPrefab, Vector3.zero, Quaternion.identity);
        boss.tag = "Boss";
        boss.SetActive(true);
        // Without the Attack1 animator flag, fist hits do nothing: health is still 1 after 25 of
        // them.
        Hit(scene.Fist, enemies[0], 25);
        Assert.Equal(1f, enemies[0].GetComponent<EnemyAI>().Health);

        scene.Player.GetComponent<Animator>().SetBool("Attack1", true);
        // With Attack1 set, a fist hit takes a twentieth of a normal enemy's health, so the
        // twentieth hit kills. A sword hit takes a tenth, so the tenth kills.
        Hit(scene.Fist, enemies[0], 19);
        Assert.True(enemies[0]);
        Hit(scene.Fist, enemies[0], 1);
        Assert.False(enemies[0]);
        Hit(scene.Sword, enemies[1], 9);
        Assert.True(enemies[1]);
        Hit(scene.Sword, enemies[1], 1);
        Assert.False(enemies[1]);
        // On the Boss, 30 fist hits do nothing and one sword hit takes a tenth, leaving 0.9.
        Hit(scene.Fist, boss, 30);
        Hit(scene.Sword, boss, 1);
        Assert.Equal(0.9f, boss.GetComponent<EnemyAI>().Health, 5);

        // Hitting the boss's Blade switches on the sword's first child, the sparks, for two
        // seconds: still on at 1.9 s, off by 2.1 s.
        GameObject sparks = scene.Sword.transform.GetChild(0).gameObject;
        Hit(scene.Sword, boss.transform.Find("Blade").gameObject, 1);
        Assert.True(sparks.activeSelf);
        Engine.Frame(1.9f);
        Assert.True(sparks.activeSelf);
        Engine.Frame(0.2f);
        Assert.False(sparks.activeSelf);
    }

    [Fact]
    public void KillingAllEnemiesOpensTheExitThatCompletesTheLevel()
    {
        // Starting with 10 coins shows the level reward added on top: 10 + 150 = 160.
        PlayerPrefs.SetInt("Coins", 10);
        LevelScene scene = Fight(out GameObject[] enemies);
        scene.Player.GetComponent<Animator>().SetBool("Attack1", true);
        Hit(scene.Sword, enemies[0], 10);
        // A frame after each kill updates the counter, and the exit appears only once the count
        // reaches 0.
        Engine.Frame(0.1f);
        Assert.Equal("1", scene.EnemyCount.text);
        Assert.False(scene.Game.EndPoint.activeSelf);
        Hit(scene.Sword, enemies[1], 10);
        Engine.Frame(0.1f);
        Assert.Equal("0", scene.EnemyCount.text);
        Assert.True(scene.Game.EndPoint.activeSelf);

        Engine.Frame(0.1f);
        // Reaching the exit completes the level: the completion panel shows, the reward is paid,
        // level 1 is unlocked and time is frozen.
        Enter(scene.Game.EndPoint.transform, scene.Player);
        Assert.True(scene.UI.CompletePanel.activeSelf);
        Assert.Equal(160, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReplayingALowerLevelUnlocksNothingAndFailingShowsItsPanel()
    {
        PlayerPrefs.SetInt("LevelsUnlocked", 2);
        LevelScene scene = Play(1);
        // Level 2 is already unlocked, above level 1, so completing level 1 pays the 150 coins but
        // leaves the unlock at 2.
        scene.UI.GameComplete();
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
        scene.UI.GameFail();
        Assert.True(scene.UI.FailPanel.activeSelf);
    }

    [Fact]
    public void EnemiesHitThePlayerUntilTheLevelFails()
    {
        LevelScene scene = Fight(out GameObject[] enemies);
        PlayerScript_R player = scene.Player.GetComponent<PlayerScript_R>();
        Transform hand = enemies[0].transform.Find("Hand"), blade = enemies[0].transform.Find("Blade");
        // An enemy's hand does no damage without its Attack1 flag; with the flag, a hand hit costs
        // 20.
        Enter(hand, scene.Player);
        Assert.Equal(100, player.HitPoints);

        enemies[0].GetComponent<Animator>().SetBool("Attack1", true);
        Enter(hand, scene.Player);
        Assert.Equal(80, player.HitPoints);
        // With NotSneak set the blade is harmless. Once cleared, a blade hit costs 50, taking 80
        // to 30, and the next hit fails the level.
        enemies[0].GetComponent<EnemyAI>().NotSneak = true;
        Enter(blade, scene.Player);
        Assert.Equal(80, player.HitPoints);
        enemies[0].GetComponent<EnemyAI>().NotSneak = false;
        Enter(blade, scene.Player);
        Assert.Equal(30, player.HitPoints);
        Assert.False(scene.UI.FailPanel.activeSelf);
        Enter(blade, scene.Player);
        Assert.True(scene.UI.FailPanel.activeSelf);
    }

    [Fact]
    public void OnlyThePlayerWakesAnEnemy()
    {
        Fight(out GameObject[] enemies);
        Transform vision = enemies[0].transform.Find("EnemyVision");
        EnemyAI enemy = enemies[0].GetComponent<EnemyAI>();
        // The vision trigger ignores a solid that is not the player and leaves the enemy script
        // disabled; the object tagged Player enables it.
        Enter(vision, Scenes.Solid("Rock"));
        Assert.False(enemy.enabled);
        Enter(vision, GameObject.FindGameObjectWithTag("Player"));
        Assert.True(enemy.enabled);
    }

    [Fact]
    public void SneakKillTakesTheEnemyAfterFourSeconds()
    {
        LevelScene scene = Fight(out GameObject[] enemies);
        GameObject enemy = enemies[0];
        Transform zone = enemy.transform.Find("SneakZone");
        // The enemy faces y 90 so that, after the attack, the test can check the player turned to
        // match it.
        enemy.transform.eulerAngles = new Vector3(0, 90, 0);
        // Entering the zone shows the sneak button bound to this enemy; leaving the zone hides it.
        Enter(zone, scene.Player);
        Assert.True(scene.Sneak.gameObject.activeSelf);
        Assert.Same(enemy, scene.Sneak.Enemy);
        Leave(zone, scene.Player);
        Assert.False(scene.Sneak.gameObject.activeSelf);

        Enter(zone, scene.Player);
        // Attack moves the player to the zone's first child and turns it to the enemy's heading.
        // It also sets both hostage flags, marks the enemy NotSneak and hides the enemy's vision.
        scene.Sneak.Attack();
        Assert.Equal(zone.GetChild(0).position, scene.Player.transform.position);
        Assert.Equal(90, scene.Player.transform.eulerAngles.y, 3);
        Assert.True(scene.Player.GetComponent<Animator>().GetBool("takenHostage"));
        Assert.True(enemy.GetComponent<Animator>().GetBool("Hostage"));
        Assert.True(enemy.GetComponent<EnemyAI>().NotSneak);
        Assert.False(enemy.transform.Find("EnemyVision").gameObject.activeSelf);
        // The enemy is destroyed four seconds after the attack: still there at 3.9 s, gone at 4.1
        // s. Its minimap item is removed, the count drops from 2 to 1 and the sneak button is
        // hidden.
        Engine.Frame(3.9f);
        Assert.True(enemy);
        Engine.Frame(0.2f);
        Assert.False(enemy);
        Assert.Contains("Destroyed minimap item civillian", Engine.Log);
        Assert.Equal("1", scene.EnemyCount.text);
        Assert.False(scene.Sneak.gameObject.activeSelf);
    }

    [Fact]
    public void BossBlocksOnlyThePlayersShurikens()
    {
        GameObject boss = Scenes.Make("Boss");
        boss.AddComponent<Animator>();
        ShurikenCollideBoss shield = Scenes.Make("Shield", boss).AddComponent<ShurikenCollideBoss>();
        shield.Player = Scenes.Make("Player");
        shield.Player.transform.position = new Vector3(10, 0, 0);
        // One frame runs the shield once before anything touches it.
        Engine.Frame(0.1f);
        GameObject rock = Scenes.Solid("Rock"), shuriken = Scenes.Solid("Shuriken", null, "PlayerShuriken");
        // A rock neither makes the boss block nor is destroyed.
        Enter(shield, rock);
        Assert.False(boss.GetComponent<Animator>().GetBool("Block"));
        Assert.True(rock);
        // An object tagged PlayerShuriken makes the boss block and turn towards the player at (10,
        // 0, 0), which is y 90, and the shuriken is destroyed.
        Enter(shield, shuriken);
        Assert.True(boss.GetComponent<Animator>().GetBool("Block"));
        Assert.Equal(90, boss.transform.eulerAngles.y, 3);
        Assert.False(shuriken);
    }

    [Fact]
    public void CounterMeterFillsDrainsAndReleasesAtTwentyTwo()
    {
        IncreaseBar meter = Scenes.Make("Meter").AddComponent<IncreaseBar>();
        meter.sliderBar = Scenes.Make("Slider").AddComponent<Slider>();
        meter.sliderBar.maxValue = 30;
        meter.player = Scenes.Make("Player");
        meter.villain = Scenes.Make("Villain");
        Animator player = meter.player.AddComponent<Animator>(), villain = meter.villain.AddComponent<Animator>();
        EnemyAI enemy = meter.villain.AddComponent<EnemyAI>();
        // At time scale 0.5, a fill of 0.05 drains to 0 within two 0.1 s frames, and the scale is
        // put back to 1.
        Time.timeScale = 0.5f;
        meter.Increase(0.05f);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(0, meter.sliderBar.value);
        Assert.Equal(1, Time.timeScale);

        // Fills add up: 10 + 12 = 22 does not release, and one more makes 23, so the player
        // blocks.
        meter.Increase(10);
        meter.Increase(12);
        Assert.False(player.GetBool("Block"));
        meter.Increase(1);
        Assert.True(player.GetBool("Block"));
        // After 0.6 s the villain is knocked back and cannot hit. By 2.2 s it can hit again, the
        // block has ended, the slider rests at 12.5 and both the meter and the slider are switched
        // off.
        Engine.Frame(0.6f);
        Assert.False(enemy.canHit);
        Assert.True(villain.GetBool("GetHitBack"));
        Engine.Frame(1.6f);
        Assert.True(enemy.canHit);
        Assert.False(player.GetBool("Block"));
        Assert.Equal(12.5f, meter.sliderBar.value);
        Assert.False(meter.sliderBar.gameObject.activeSelf);
        Assert.False(meter.gameObject.activeSelf);
    }

    [Fact]
    public void ThePlayerRidesTheBoatUntilLeavingIt()
    {
        GameObject boat = Scenes.Make("Boat"), player = Scenes.Solid("Player", null, "Player");
        MakeChildOfBoat deck = Scenes.Make("Deck", boat).AddComponent<MakeChildOfBoat>();
        deck.Player = player;
        // While on the deck the player is a child of the boat, so moving the boat to x 5 carries
        // the player, who starts at x 0, along with it.
        Enter(deck, player);
        boat.transform.position = new Vector3(5, 0, 0);
        Assert.Same(boat.transform, player.transform.parent);
        Assert.Equal(5, player.transform.position.x);
        Leave(deck, player);
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void HintsShowByNameAndHideAfterTwoSeconds()
    {
        GameObject player = Scenes.Solid("Player", null, "Player");
        // The trigger's name picks the panel: "1" shows the jump hint and "2" the climb hint. Both
        // are hidden 2 s later.
        ShowHint jump = Scenes.Make("1").AddComponent<ShowHint>(), climb = Scenes.Make("2").AddComponent<ShowHint>();
        jump.JumpPanel = climb.JumpPanel = Scenes.Make("JumpPanel", null, false);
        jump.ClimbPanel = climb.ClimbPanel = Scenes.Make("ClimbPanel", null, false);
        Enter(jump, player);
        Assert.True(jump.JumpPanel.activeSelf);
        Assert.False(jump.ClimbPanel.activeSelf);
        Enter(climb, player);
        Assert.True(jump.ClimbPanel.activeSelf);
        Engine.Frame(2.1f);
        Assert.False(jump.JumpPanel.activeSelf);
        Assert.False(jump.ClimbPanel.activeSelf);
    }

    [Fact]
    public void HealthIsSetAtStart()
    {
        HealthManager health = Scenes.Make("Player").AddComponent<HealthManager>();
        health.minHealth = 60;
        health.maxHealth = 100;
        // After the first frame, maxHealth has taken minHealth's value, 60.
        Engine.Frame(0.1f);
        Assert.Equal(60, health.maxHealth);
    }
}
