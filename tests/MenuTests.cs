/*
 * Drives the main menu and level select with no saved progress: buttons, the quit dialog, ad
 * set-up, the kept background sound, mission choice and win ticks. Effects such as opening the
 * store page and ad calls are read from the captured console text, and progress from player prefs.
 * Several tests go to level select and back, loading the main menu twice, so they can check what
 * must happen only once.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuPlaysRatesAndAsksBeforeQuitting()
    {
        Run("send MainMenu btnRate");
        Assert.Contains("OpenURL market://details?id=com.example.schoolgame", output.ToString());
        Run("key Escape", "wait 2.1");
        // Escape opens the quit dialog, and 2.1 s later its scale has reached 1.01.
        Assert.Equal(1.01f, Obj("Dialog").transform.localScale.x, 3);
        // While the dialog is open, Play and Rate do nothing: the scene stays, and the store link
        // is still logged only once.
        Run("send MainMenu btnPlay", "send MainMenu btnRate", "wait 0.5");
        Assert.Equal("0_MainMenu", Scene);
        Assert.Single(Regex.Matches(output.ToString(), "details"));
        // No shrinks the dialog to zero height, and Yes quits; Play then goes to level select
        // again.
        Run("send MainMenu btnNo", "wait 1");
        Assert.Equal(0f, Obj("Dialog").transform.localScale.y, 3);
        Run("send MainMenu btnYes");
        Assert.True(Engine.quit);
        Run("send MainMenu btnPlay", "wait 0.1");
        Assert.Equal("1_Levels", Scene);
    }

    [Fact]
    public void AdsAreSetUpOnceFromTheFirstManager()
    {
        Run("send MainMenu btnPlay", "wait 0.1", "send Levels btnHome", "wait 0.1");
        Assert.Equal("0_MainMenu", Scene);
        string log = output.ToString();
        // Although the main menu has loaded twice, the banner and interstitial load lines appear
        // once each.
        Assert.Single(Regex.Matches(log, "AdMob banner banner-id loading at Bottom\n"));
        Assert.Single(Regex.Matches(log, "AdMob interstitial interstitial-id loaded"));
        Assert.Contains("Unity Ads initialized with unity-id", log);
        Assert.Contains("Chartboost interstitial cached at Default", log);
        Run("send Ads LoadMoreFun");
        Assert.EndsWith("OpenURL market://search?q=pub:JalvaNex\n", output.ToString());
    }

    [Fact]
    public void BackgroundSoundIsKeptAcrossScenesAsOneCopy()
    {
        var sound = Get<BgSoundController>("AudioSource");
        Run("send MainMenu btnPlay", "wait 0.1", "send Levels btnHome", "wait 0.1");
        Assert.Equal(1, Count("AudioSource"));
        // The copy made on reload is removed: one AudioSource is live, the static instance is
        // still the first one, and that object is not destroyed.
        Assert.Same(sound, BgSoundController.Instance);
        Assert.True(sound);
    }

    [Fact]
    public void LevelSelectSeedsChoosesAndPlaysOnlyUnlockedMissions()
    {
        Run("send MainMenu btnPlay", "wait 0.1");
        // With prefs cleared, the first visit to level select stores Level and levelConditions as
        // 1.
        Assert.Equal(1, Pref("Level"));
        Assert.Equal(1, Pref("levelConditions"));
        Assert.True(Get<MeshRenderer>("Mission1").enabled);
        Run("send Levels btnMainMission 2");
        Assert.True(Active("SideList"));
        Assert.False(Active("MainList"));
        // Picking side missions shows the side list and raises its tab above the main tab: 3
        // against 2.
        Assert.Equal("SideMissionPress", Get<tk2dSprite>("SideTab").spriteName);
        Assert.Equal(3, Get<tk2dSprite>("SideTab").SortingOrder);
        Assert.Equal(2, Get<tk2dSprite>("MainTab").SortingOrder);
        // With Level at 1, mission 2 shows its story picture, but Play starts no loading.
        Run("send Levels btnMissions 2", "send Levels btnPlay", "wait 1");
        Assert.Equal("S2", Get<tk2dSprite>("Story").spriteName);
        Assert.False(Get<MeshRenderer>("Mission1").enabled);
        Assert.False(Active("LoadingMenu"));
        Run("send Levels btnMissions 1", "send Levels btnPlay", "wait 1");
        // Mission 1 plays: a loading bar with Play disabled, about half full after 1 s, an
        // interstitial, then gameplay at 2.1 s.
        Assert.True(Active("LoadingMenu"));
        Assert.False(Get<tk2dButton>("Play").enabled);
        Assert.InRange(Get<tk2dClippedSprite>("Fill").ClipRect.width, 0.4f, 0.6f);
        Assert.Contains("AdMob interstitial shown", output.ToString());
        Run("wait 1.1");
        Assert.Equal("2_GamePlay", Scene);
        Assert.Equal(1, Pref("levelConditions"));
    }

    [Fact]
    public void LevelSelectGoesHomeOnTheBackKey()
    {
        Run("send MainMenu btnPlay", "wait 0.1", "key Escape", "wait 0.1");
        Assert.Equal("0_MainMenu", Scene);
    }

    [Fact]
    public void TicksMarkTheChosenWonMission()
    {
        PlayerPrefs.SetInt("Level", 3);
        Run("send MainMenu btnPlay", "wait 0.1");
        Assert.True(Active("Tick1"));
        Run("send Levels btnMissions 2");
        // With Level at 3, choosing mission 2 shows its tick alone among 1 to 3, while mission 3
        // shows none.
        Assert.Equal(new[] { false, true, false }, new[] { 1, 2, 3 }.Select(i => Active("Tick" + i)));
        Run("send Levels btnMissions 3");
        Assert.DoesNotContain(Enumerable.Range(1, 10), i => Active("Tick" + i));
        PlayerPrefs.SetInt("SetTick", 1);
        PlayerPrefs.SetInt("Level", 10);
        // Mission 10's tick shows only once SetTick is stored.
        Run("send Levels btnMissions 10");
        Assert.True(Active("Tick10"));
        Assert.Single(Enumerable.Range(1, 10), i => Active("Tick" + i));
    }
}
