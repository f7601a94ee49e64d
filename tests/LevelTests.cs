/*
 * Plays levels from the menu and checks what each one sets up, and how pausing, replaying, winning
 * and failing change the screens, saved progress, time scale and audio. Every test starts with
 * Play from the base class, which stores the unlocked level, picks a mission and waits for the
 * gameplay scene. It then drives the game with send, touch, set and wait commands and reads
 * objects back by name. Ads and vibration are checked in the captured console text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Each row gives the level, the index of the story board that opens it (-1 when it starts
    /// straight on the controls) and the player's expected local spawn x, compared to three
    /// decimals.
    /// </summary>
    [Theory]
    [InlineData(1, -1, -21.6f)]
    [InlineData(2, 0, -27.6f)]
    [InlineData(3, -1, -82.56f)]
    [InlineData(4, 2, -73.4f)]
    [InlineData(5, 4, 11.75f)]
    [InlineData(6, 6, 11.42f)]
    [InlineData(7, 8, -49.8f)]
    [InlineData(8, -1, 18.3f)]
    [InlineData(9, -1, -82.56f)]
    [InlineData(10, 2, -73.4f)]
    public void EachLevelStartsItsRootPlayerSpotAndControlsOrStoryBoard(int level, int board, float spawnX)
    {
        Play(level);
        // Only the chosen level's root may be active: for level 3 the filter over 1..10 must yield
        // exactly {3}.
        Assert.Equal(new[] { level }, Enumerable.Range(1, 10).Where(i => Active("Level" + i)));
        Assert.Equal(spawnX, Obj("Player").transform.localPosition.x, 3);
        GamePlayScript game = GamePlayScript.Static;
        // The control canvas is up only when no board opens the level; on level 4 the canvas is
        // hidden and story[2] shows instead.
        Assert.Equal(board < 0, game.convas.activeSelf);
        if (board >= 0) Assert.True(game.story[board].activeSelf);
        Assert.Equal(level == 7, Active("Slingshot1") && Active("Slingshot2"));
        Assert.Equal(level == 8 || level == 10, Active("Bat"));
        Assert.Equal(level != 7, Active("SchoolPublic"));
        Assert.Equal(0.1f, Get<AudioSource>("AudioSource").volume);
    }

    [Fact]
    public void PauseResumeReplayNextAndMenu()
    {
        Play(1);
        Run("send GamePlay btnPause");
        Assert.True(Active("PausePopup"));
        // Pausing freezes time and mutes all audio, and resuming must restore both.
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Run("send GamePlay btnResume");
        Assert.False(Active("PausePopup"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("Canvas"));
        GameObject before = Obj("GamePlay");
        // Replay must build a new GamePlay object, so the old reference differs, and it must undo
        // the frozen time and muted audio.
        Run("send GamePlay btnPause", "send GamePlay btnReplay", "wait 0.1");
        Assert.NotSame(before, Obj("GamePlay"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Run("send GamePlay btnNextLevel", "wait 0.1");
        Assert.Equal("1_Levels", Scene);
        // Leaving for the menu shows Loading first: it is still up 0.5 s in, and the main menu is
        // loaded by 1.1 s.
        Run("send Levels btnPlay", "wait 2.5", "send GamePlay btnPause", "send GamePlay btnMenu", "wait 0.5");
        Assert.True(Active("Loading"));
        Assert.False(Active("PausePopup"));
        Run("wait 0.6");
        Assert.Equal("0_MainMenu", Scene);
    }

    [Fact]
    public void WinningUnlocksTheNextLevel()
    {
        Play(4, unlocked: 4);
        Run("touch OnTriggerEnter EscortGoal Companion", "send Board3 doneDialogesNowWin", "wait 0.2");
        Assert.True(Active("WinPopup"));
        // With progress at 4, winning level 4 raises Level to 5.
        Assert.Equal(5, Pref("Level"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Chartboost interstitial shown", output.ToString());
    }

    [Fact]
    public void WinningAnOlderLevelUnlocksNothing()
    {
        Play(4, unlocked: 6);
        Run("touch OnTriggerEnter EscortGoal Companion", "send Board3 doneDialogesNowWin");
        // Winning a level below the stored progress leaves the value at 6.
        Assert.Equal(6, Pref("Level"));
    }

    [Fact]
    public void LevelTensWinSetsTheTickAndItsOwnScreen()
    {
        Play(10);
        Run("touch OnTriggerEnter EscortGoal Companion", "send Board3 doneDialogesNowWin");
        Assert.True(Active("FinalWinPopup"));
        Assert.False(Active("WinPopup"));
        // The last level records SetTick and leaves Level at 10; the tick then shows on mission 10
        // in level select.
        Assert.Equal(1, Pref("SetTick"));
        Assert.Equal(10, Pref("Level"));
        Run("send GamePlay btnNextLevel", "wait 0.1", "send Levels btnMissions 10");
        Assert.True(Active("Tick10"));
    }

    [Fact]
    public void FailingShowsTheFailScreenWithAnAdAndVibration()
    {
        Play(1);
        Run("set Player vThirdPersonController.currentHealth 0", "wait 0.2");
        Assert.True(Active("FailPopup"));
        Assert.False(Active("Canvas"));
        string log = output.ToString();
        Assert.Contains("Vibrate", log);
        Assert.EndsWith("AdMob interstitial shown\n", log);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AFailAfterAWinShowsNoSecondScreen()
    {
        Play(4);
        Run("touch OnTriggerEnter EscortGoal Companion", "send Board3 doneDialogesNowWin");
        // After a win, dying swaps no screen and the pause button opens nothing.
        Run("set Player vThirdPersonController.currentHealth 0", "wait 0.1");
        Assert.True(Active("WinPopup"));
        Assert.False(Active("FailPopup"));
        Run("send GamePlay btnPause");
        Assert.False(Active("PausePopup"));
    }

    [Fact]
    public void StoryBoardsTurnPagesThenStartTheLevel()
    {
        Play(2);
        Run("send Board0 changeDialoges");
        Assert.False(Active("Page1"));
        Assert.True(Active("Page2"));
        Assert.False(Active("Canvas"));
        Run("send Board0 readyToStart");
        Assert.False(Active("Page2"));
        Assert.True(Active("Canvas"));
        Assert.True(Active("HUD"));
        Assert.True(Active("GoArrow"));
        Assert.False(Active("FatBoy0"));
    }
}
