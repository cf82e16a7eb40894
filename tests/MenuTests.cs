/*
 * Tests of the start menu, each run from a fresh start with empty prefs. They visit every scene
 * and come back, watch the loading screen hide the menu, and check that music, sound and
 * sensitivity settings are stored and shown again. They also check the high score screen, its text
 * and its ad.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuGoesToEachSceneAndBackAndShowsTotalCoins()
    {
        // Each pair gives a menu method and the scene it loads, spelled as the code has them. The
        // chooser returns through BackToPreviousScene, the others through LoadStartScene.
        foreach (var (click, scene) in new[] { ("LoadCarChoser", "CarChoser"), ("LoadSettings", "SettingScene"), ("LoadHelpScene", "HelpScence"), ("LoadHighScoerScene", "HighScoreScene") })
        {
            Assert.StartsWith("== " + scene + " ==", Screen("click " + click));
            Assert.StartsWith("== StartScene ==", Screen(scene == "CarChoser" ? "click BackToPreviousScene" : "click LoadStartScene"));
        }
        Prefs.setTotalCoins(120);
        // Coins set while the menu is open show after one frame, so the label is refreshed on each
        // frame.
        Assert.Contains("totalCoinText: 120 Coins", Screen("frames 1"));
    }

    [Fact]
    public void PlayHidesTheMenuShowsLoadingAndLoadsTheGame()
    {
        // The menu script is held across the load so its objects can still be read afterwards.
        var menu = (LoadLevel)Object.FindObjectOfType(typeof(LoadLevel));
        Assert.False(menu.loadingText.activeSelf);
        Do("click LoadGameScene");
        Assert.Equal("GameScene", Scene);
        Assert.False(menu.title.activeSelf || menu.diagonalPanel.activeSelf || menu.settinButton.activeSelf || menu.helpButton.activeSelf || menu.buttonCoin.activeSelf);
        Assert.True(menu.loadingText.activeSelf && menu.loadinTexttwo.activeSelf);
    }

    [Fact]
    public void SettingsStoreAndShowMusicSoundAndSensitivity()
    {
        Assert.Contains("shown: MusicOn, SoundOn", Screen("click LoadSettings"));
        Assert.Contains("shown: MusicOff, SoundOff", Screen("click setMusicOff", "click setSoundOff"));
        Assert.Equal(0, Prefs.getMusicStates() + Prefs.getSoundStates());
        // The slider at 0.5 gives sensitivity 4, both in the label and in the prefs.
        Assert.Contains("SensitivityValue: 4", Screen("slide 0.5"));
        Assert.Equal(4, Prefs.getGameSensitivity());
        // Leaving and reopening the settings restores the slider, the label and the panels from
        // the prefs.
        var again = Screen("click LoadStartScene", "click LoadSettings");
        Assert.Contains("SensitivityValue: 4", again);
        Assert.Contains("SensitivitySlider: 0.5", again);
        Assert.Contains("shown: MusicOff, SoundOff", again);
        Assert.Contains("shown: MusicOn, SoundOn", Screen("click setMusicOn", "click setSoundOn"));
    }

    [Fact]
    public void HighScoreShownInCoinsWithAnAd()
    {
        Prefs.setHighScore(42);
        var printed = Do("click LoadHighScoerScene");
        Assert.Contains("HighScoreText: 42 Coins", printed);
        Assert.Contains("Ad: fullscreen", printed);
    }
}
