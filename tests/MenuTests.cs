/*
 * Checks the menu scene and the window scene by tapping screen points and reading the draws,
 * stored level locks, audio mute, the activity indicator and the quit flag. The test that changes
 * the screen size sets it back to 800 × 480, and the test that requests a quit clears the flag, so
 * later tests start from the same state.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void MenuScreenPlacesItsButtonsFromTheDesignGrid()
    {
        Load(0);
        foreach (var item in new[] { "abc", "menu_Play_N", "3.99 $(1)", "menu_Help_N", "music_on" }) Assert.True(Drawn(item), item);
        // At double the screen size, a reload must place Play at 600,340 with width 400, so the
        // layout scales with the screen.
        Screen.width = 1600;
        Screen.height = 960;
        Load(0);
        Screen.width = 800;
        Screen.height = 480;
        Assert.Contains(Engine.draws, d => d.what == "menu_Play_N" && d.rect.x == 600 && d.rect.y == 340 && d.rect.width == 400);
    }

    [Fact]
    public void LevelMapOpensOnlyUnlockedLevels()
    {
        // With LockedLevel3 stored as 0, the tile at 385,195 must not leave the menu, while
        // 225,195 loads scene 2.
        PlayerPrefs.SetInt("LockedLevel3", 0);
        Load(0);
        Tap(400, 195);
        Assert.True(Drawn("level screen"));
        Assert.True(Drawn("lock"));
        Tap(385, 195);
        Assert.Equal(0, Application.loadedLevel);
        // 600,360 closes the level map back to the menu.
        Tap(600, 360);
        Assert.True(Drawn("menu_Play_N"));
        Tap(400, 195);
        // Opening the map starts no activity indicator; only loading a level does.
        Assert.False(Handheld.activityIndicatorStarted);
        Tap(225, 195);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Handheld.activityIndicatorStarted);
    }

    [Fact]
    public void HelpHidesTheAdAndBackClosesIt()
    {
        Load(0);
        Tap(400, 310);
        Assert.True(Drawn("Help"));
        Assert.True(CrossMarket.hidden);
        // 630,25 closes help.
        Tap(630, 25);
        Assert.True(Drawn("menu_Play_N"));
    }

    [Fact]
    public void SoundButtonMutesTheMenuAndTheCreatures()
    {
        Load(0);
        Tap(40, 420);
        Assert.True(GameObject.Find("main_menu").GetComponent<AudioSource>().mute);
        Assert.False(main_menu.soundbool);
        Assert.True(Drawn("music_off"));

        // With sound off, a lion two units away still wounds the player, but nothing is recorded
        // on the player's AudioSource.
        var lion = Level("Lion");
        lion.transform.position = new Vector3(0, 0, 2);
        Play(2.5f);
        Assert.True(gui_script.HEALTH < 120);
        Assert.Empty(Player.GetComponent<AudioSource>().played);

        // Tapping again turns sound back on, leaving the static soundbool true for the other
        // tests.
        Load(0);
        Tap(40, 420);
        Assert.False(GameObject.Find("main_menu").GetComponent<AudioSource>().mute);
        Assert.True(main_menu.soundbool);
    }

    [Fact]
    public void EscapeClosesTheOpenPanelElseAsksToQuit()
    {
        Load(0);
        Tap(400, 310);
        Escape();
        Assert.True(Drawn("menu_Play_N"));
        Tap(400, 195);
        Escape();
        Assert.True(Drawn("menu_Play_N"));
        // With no panel open, Escape opens the quit dialog, and a second Escape closes it.
        Escape();
        Assert.True(Drawn("dialog_frame"));
        Escape();
        Assert.True(Drawn("menu_Play_N"));
        Escape();
        // 510,300 dismisses the dialog, and 250,300 requests the quit.
        Tap(510, 300);
        Assert.True(Drawn("menu_Play_N"));
        Escape();
        Tap(250, 300);
        Assert.True(Application.quitRequested);
        // The flag is cleared so it cannot stop Play loops in later tests early.
        Application.quitRequested = false;
    }

    [Fact]
    public void WindowButtonsLogTheirPress()
    {
        Load(1);
        Assert.True(Drawn("gameover"));
        // Both taps must leave their messages in Log, matched exactly as written.
        Tap(300, 400);
        Tap(100, 400);
        Assert.Contains("button 1 pressed", Log.ToString());
        Assert.Contains("button2 preesed", Log.ToString());
    }
}
