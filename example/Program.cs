// The start. Unity is the host that loads the game's scenes and runs their scripts; this program
// does the host's part and no more: it builds the menu scene and level 1 with the game's own
// classes, runs frames, and delivers the clicks and triggers of one play through level 1.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    static int shown;
    static MenuScene menu;
    static LevelScene level;

    static void Main()
    {
        menu = Scenes.Menu();
        Run(0.5f);
        Say("Menu opens", "menu panel " + On(menu.Menu.MenuPanel) + ", coins " + menu.Menu.Coins.text + ", " + Locks());

        menu.Menu.LevelSelected(1);
        Run(0.5f);
        Say("Level 1 chosen", "scene " + Application.loadedLevel + ", objective \"" + level.Objective.obj.text.Trim() + "\", player at " + level.Player.transform.position + ", time scale " + Time.timeScale);

        level.UI.OK();
        Run(0.5f);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Say("OK", enemies.Length + " enemies spawned, count " + level.EnemyCount.text + ", exit " + On(Exit()));

        level.Player.GetComponent<Animator>().SetBool("Attack1", true);
        foreach (GameObject enemy in enemies)
        {
            int hits = 0;
            for (; enemy; hits++)
            {
                level.Sword.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
                Run(0.1f);
            }
            Say("Enemy killed", hits + " sword hits, count " + level.EnemyCount.text);
        }
        Say("Count at 0", "exit " + On(Exit()));

        // The player walks to the exit.
        level.Player.transform.position = Exit().transform.position;
        Run(0.5f);
        Exit().SendMessage("OnTriggerEnter", level.Player.GetComponent<Collider>());
        Say("Exit reached", "complete panel " + On(level.UI.CompletePanel) + ", coins " + PlayerPrefs.GetInt("Coins") + ", LevelsUnlocked " + PlayerPrefs.GetInt("LevelsUnlocked"));

        level.UI.Next();
        for (int i = 0; i < 4; i++)
            Run(1);
        Say("Next", "scene " + Application.loadedLevel + ", level selection " + On(menu.Menu.LevelPanel) + ", coins " + menu.Menu.Coins.text + ", " + Locks());
    }

    // One frame; when it loaded another level, that level's objects are built, as Unity would.
    static void Run(float seconds)
    {
        Engine.Frame(seconds);
        if (Application.loadedLevel == shown)
            return;
        shown = Application.loadedLevel;
        if (shown == 0)
            menu = Scenes.Menu();
        else
            level = Scenes.Level();
        Engine.Frame(seconds);
    }

    static GameObject Exit()
    {
        return level.Game.EndPoint;
    }

    static string On(GameObject panel)
    {
        return panel.activeSelf ? "shown" : "hidden";
    }

    static string Locks()
    {
        return "open levels " + string.Join(" ", Enumerable.Range(1, 10).Where(l => !menu.Menu.Locks[l - 1].activeSelf));
    }

    static void Say(string step, string state)
    {
        Console.WriteLine(step + ": " + state);
    }
}
