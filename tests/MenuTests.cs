/*
 * Drives the menu scene through a test harness: each test builds the scene with Scenes.Menu(),
 * advances simulated time with Engine.Frame, then calls the controllers' button and event handlers
 * directly. Checks are made on panel visibility, PlayerPrefs values, opened URLs, loaded levels
 * and Time.timeScale. Values the menu reads when it starts are written to PlayerPrefs before the
 * scene is built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
    [Fact]
    public void MenuOpensOnLevelSelectionOnceAfterALevelAndShowsCoinsAndLocks()
    {
        // The Menu flag is expected to open level selection a single time, because the test also
        // asserts that startup resets it to 0.
        PlayerPrefs.SetInt("Menu", 1);
        PlayerPrefs.SetInt("Coins", 420);
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        Menu_UIController menu = Scenes.Menu().Menu;
        Engine.Frame(0.1f);
        Assert.True(menu.LevelPanel.activeSelf);
        Assert.False(menu.MenuPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Menu"));
        Assert.Equal("420", menu.Coins.text);
        // With LevelsUnlocked at 3, the expected pattern hides the first four of the ten locks and
        // shows the remaining six.
        Assert.Equal(new[] { false, false, false, false, true, true, true, true, true, true }, menu.Locks.Select(l => l.activeSelf));
    }

    [Fact]
    public void MenuOpensOnItsPanelWithoutTheFlag()
    {
        Menu_UIController menu = Scenes.Menu().Menu;
        Engine.Frame(0.1f);
        Assert.True(menu.MenuPanel.activeSelf);
        Assert.False(menu.LevelPanel.activeSelf);
    }

    [Fact]
    public void PlayShowsLevelSelectionWithLoadingForThreeSeconds()
    {
        Menu_UIController menu = Scenes.Menu().Menu;
        Engine.Frame(0.1f);
        menu.StartGame();
        Assert.True(menu.LevelPanel.activeSelf);
        // Loading is still shown at 2.9 s after StartGame, and gone after another 0.2 s (3.1 s in
        // total), which brackets the three-second window.
        Engine.Frame(2.9f);
        Assert.True(menu.Loading.activeSelf);
        Engine.Frame(0.2f);
        Assert.False(menu.Loading.activeSelf);
    }

    [Fact]
    public void PickingALevelRefusesLockedOnesAndLoadsItsScene()
    {
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        Menu_UIController menu = Scenes.Menu().Menu;
        Engine.Frame(0.1f);
        menu.LevelSelected(5);
        Engine.Frame(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelSelect"));
        // Unity's bool conversion on an object is false once it is destroyed, so this confirms
        // that no scene change followed the refused pick.
        Assert.True(menu);

        // The count is raised after the scene has started, so the next pick succeeds only if the
        // unlock count is read again when a level is chosen.
        PlayerPrefs.SetInt("LevelsUnlocked", 9);
        Engine.Frame(0.1f);
        menu.LevelSelected(5);
        Engine.Frame(0.1f);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelSelect"));
        Assert.Equal(1, Application.loadedLevel);

        // A new menu is built because the previous pick loaded scene 1.
        menu = Scenes.Menu().Menu;
        Engine.Frame(0.1f);
        menu.LevelSelected(10);
        Engine.Frame(0.1f);
        // Level 10 is stored as 2 and loads scene index 2, whereas level 5 loaded scene index 1.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSelect"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void PanelsSwitchAndPagesOpen()
    {
        MenuScene scene = Scenes.Menu();
        Menu_UIController menu = scene.Menu;
        Engine.Frame(0.1f);
        menu.Shop();
        Assert.True(menu.ShopPanel.activeSelf);
        Assert.False(menu.MenuPanel.activeSelf);
        Assert.False(menu.crossImage.activeSelf);
        menu.Done();
        Assert.False(menu.ShopPanel.activeSelf);
        // Done returns to level selection rather than the main menu panel, and shows the cross
        // image again.
        Assert.True(menu.LevelPanel.activeSelf);
        Assert.True(menu.crossImage.activeSelf);
        menu.BackMenu();
        Assert.False(menu.LevelPanel.activeSelf);
        Assert.True(menu.MenuPanel.activeSelf);

        menu.More();
        // Only a path fragment of each URL is matched, so the store ids are not fixed by the test.
        Assert.Contains("/store/apps/dev?id=", Engine.OpenedURL);
        menu.RateUs();
        Assert.Contains("/store/apps/details?id=", Engine.OpenedURL);
        scene.Policy.BtnClicked();
        Assert.EndsWith("/privacy.html", Engine.OpenedURL);
    }

    [Fact]
    public void PreloadedSceneActivatesOnlyOnDemand()
    {
        Menu_UIController menu = Scenes.Menu().Menu;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        // Two frames pass without activation, and no scene name appears until ActivateScene is
        // called.
        Assert.Null(Application.loadedLevelName);
        menu.ActivateScene();
        Engine.Frame(0.1f);
        Assert.Equal("Cartoon City2", Application.loadedLevelName);
    }

    [Fact]
    public void IntroPlaysItsEventsAndIsSkippedOnALaterVisit()
    {
        LoadingTimer intro = Scenes.Menu().Intro;
        AudioSource audio = intro.GetComponent<AudioSource>();
        Engine.Frame(0.1f);
        Assert.True(intro.transform.parent.gameObject.activeSelf);
        // The intro's animation event handlers are called by hand in their playing order.
        intro.Sound1();
        intro.Sound2();
        Assert.Same(intro.Sound, audio.clip);
        Assert.True(audio.isPlaying);
        intro.SlowVolume();
        Assert.Equal(0.3f, audio.volume);
        intro.Stop();
        Assert.False(audio.isPlaying);
        intro.EndAnimation();
        Assert.False(intro.transform.parent.gameObject.activeSelf);
        Assert.True(intro.SoundObj.GetComponent<AudioSource>().isPlaying);

        // On a second menu load, the intro is already hidden before any frame runs.
        intro = Load(0, Scenes.Menu).Intro;
        Assert.False(intro.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void TwoQuickEscapeReleasesOpenTheQuitPrompt()
    {
        QuitApp quit = Scenes.Menu().Quit;
        Engine.Frame(0.1f);
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame(0.1f);
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame(0.1f);
        // Two Escape releases 0.1 s apart open the popup and pause time by setting the time scale
        // to 0.
        Assert.True(quit.ExitPopup.activeSelf);
        Assert.Equal(0, Time.timeScale);
        quit.ExitNo();
        Assert.False(quit.ExitPopup.activeSelf);
        Assert.Equal(1, Time.timeScale);

        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame(0.1f);
        // Here the releases are 0.5 s apart, which is too slow to count as a double press.
        Engine.Frame(0.4f);
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame(0.1f);
        Assert.False(quit.ExitPopup.activeSelf);

        quit.ExitYes();
        Assert.True(Engine.QuitAsked);
        quit.ChangeToGamePlay();
        Engine.Frame(0.1f);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        // The quit object is expected to survive the change to the GamePlay scene.
        Assert.True(quit);

        // Back in the menu, its new copy gives way to the one kept.
        QuitApp copy = Load(0, Scenes.Menu).Quit;
        Assert.False(copy);
        Assert.True(quit.ExitPopup);
    }
}
