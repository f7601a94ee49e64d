/*
 * Plays each mission type through its own mechanics: training points, homework delivery, the
 * letter and memory-card mini games, waypoint fights, a race, the slingshot and the bat fight.
 * Shared helpers reach a mission's starting state and return what the tests need next. The letter
 * helper hands back the spawned letter, and the card helper leaves the board open. Kills set an
 * enemy's health to zero through the base class, and collisions and triggers are raised by name
 * with touch commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>
    /// Raises the point's trigger with the player, then waits 0.6 s before the checks run.
    /// </summary>
    void Touch(string point) => Run("touch OnTriggerEnter " + point + " Player", "wait 0.6");

    [Fact]
    public void TrainingRevealsControlsPointByPointThenWins()
    {
        Play(1);
        Assert.True(Active("Hand1"));
        Assert.True(Get<vThirdPersonCamera>("Main Camera").lockCamera);
        // Each training point reveals the next one and more controls: point 1 shows buttons 1 to 3
        // and empties its own children, and point 2 unlocks the camera.
        Touch("Point1");
        Assert.True(Active("Point2"));
        Assert.True(new[] { 1, 2, 3 }.All(i => Active("CanvasButton" + i)));
        Assert.Equal(0, Obj("Point1").transform.childCount);
        Touch("Point2");
        Assert.False(Get<vThirdPersonCamera>("Main Camera").lockCamera);
        Assert.True(Active("CanvasButton4") && Active("Hand2"));
        Touch("Point3");
        Assert.True(Active("CanvasButton5"));
        Touch("Point4");
        Assert.True(Active("HUD"));
        Touch("Point5");
        Assert.True(Active("WinPopup"));
    }

    [Fact]
    public void ATrainingPointCountsOnceAndCountsAgainOnReplay()
    {
        Play(1);
        Touch("Point1");
        // A second touch of the same point does not advance the count, so point 3 stays hidden;
        // after a replay the count starts over.
        Touch("Point1");
        Assert.False(Active("Point3"));
        Run("send GamePlay btnReplay", "wait 0.1");
        Touch("Point1");
        Assert.True(Active("Point2"));
    }

    [Fact]
    public void HomeworkIsPickedUpDeliveredAndWins()
    {
        Play(2);
        // Picking up the item destroys it and swaps the go arrow for the back arrow; delivering
        // disables the homework collider and opens Board1.
        Run("send Board0 readyToStart", "touch OnTriggerEnter Player Item");
        Assert.Equal(0, Count("Item"));
        Assert.False(Active("GoArrow"));
        Assert.True(Active("BackArrow"));
        Run("touch OnTriggerEnter Player Homework");
        Assert.False(Get<BoxCollider>("Homework").enabled);
        Assert.True(Active("DeliveryAnim") && Active("Board1"));
        Run("send Board1 doneDialogesNowWin");
        Assert.False(Active("Page1"));
        Assert.True(Active("WinPopup"));
    }

    /// <summary>
    /// Enters the English class on level 3 and waits for the mini game, which hides the classroom
    /// and freezes the player's body. It finds the one spawned letter and puts it inside the
    /// Checker trigger, so its button can score.
    /// </summary>
    GameObject EnglishClassLetter()
    {
        Play(3);
        Run("touch OnTriggerEnter Player Class", "wait 1.3");
        Assert.True(Active("MiniGame1"));
        Assert.False(Active("ClassRoom"));
        Assert.True(Get<Rigidbody>("Player").isKinematic);
        GameObject letter = Engine.Live().Single(g => g.name.EndsWith("(Clone)"));
        Run("touch OnTriggerStay2D Checker " + letter.name);
        return letter;
    }

    [Fact]
    public void EnglishClassScoresLettersInTheTriggerAndWinsAtEighty()
    {
        GameObject letter = EnglishClassLetter();
        // Buttons are named by the upper-case letter, while the letter carries its tag in lower
        // case.
        string press = "send Checker checkAlpha" + letter.tag.ToUpper();
        Run(press);
        // Each press adds 4 points: the first reads 4 %, and 19 more make 20 presses and 80 %,
        // which wins once 4 s have passed.
        Assert.Equal("4 %", Get<tk2dTextMesh>("Score").text);
        Assert.Equal(1.15f, letter.transform.localScale.x);
        Assert.Equal(letter.tag.ToUpper() + " Press", letter.GetComponent<tk2dSprite>().spriteName);
        Assert.Equal(1, Get<AudioSource>("Checker").playCount);
        Run(Enumerable.Repeat(press, 19).Append("wait 4").ToArray());
        Assert.Equal("80 %", Get<tk2dTextMesh>("Score").text);
        Assert.True(Active("WinPopup"));
        Assert.False(Active("MiniGame1"));
    }

    [Fact]
    public void ALetterButtonScoresOnlyWithItsOwnLetterInTheTrigger()
    {
        GameObject letter = EnglishClassLetter();
        // Pressing every other letter among a to d scores nothing, nor does the right letter once
        // it has left the trigger.
        Run("abcd".Where(c => c.ToString() != letter.tag).Select(c => "send Checker checkAlpha" + char.ToUpper(c)).ToArray());
        Run("touch OnTriggerExit2D Checker " + letter.name, "send Checker checkAlpha" + letter.tag.ToUpper());
        Assert.Equal(0, GameManager.Instance.englishClassScore);
        // The letter keeps moving until it is left of AlphaPos, and within 6 s it is destroyed, so
        // the object tests false.
        Assert.True(letter.transform.position.x < Obj("AlphaPos").transform.position.x);
        Run("wait 6");
        Assert.False(letter);
    }

    /// <summary>
    /// Opens the memory game on level 9: all 24 cards can be tapped, and each one starts face down
    /// as Unknown.
    /// </summary>
    void OpenCards()
    {
        Play(9);
        Run("touch OnTriggerEnter Player Class", "wait 1.6");
        Assert.True(Active("MiniGame2"));
        Assert.True(Get<tk2dButton>("Card24").enabled);
        Assert.Equal("Unknown", Get<tk2dSprite>("Card1").spriteName);
    }

    [Fact]
    public void MemoryCardsWinWhenAllTwelvePairsMatch()
    {
        OpenCards();
        // Tapping one card twice does not pair it with itself; it keeps its card component.
        Run("send Card1 checkPuzzle 1", "send Card1 checkPuzzle 1");
        Assert.NotNull(Get<miniGame2>("Card1"));
        // Card k holds pair (k + 1) / 2, so Card1 and Card2 are pair 1, and Card23 and Card24 are
        // pair 12. Matched cards lose their card component and collider.
        Run(Enumerable.Range(1, 24).Select(k => "send Card" + k + " checkPuzzle " + (k + 1) / 2).ToArray());
        Assert.Null(Get<miniGame2>("Card24"));
        Assert.Null(Get<BoxCollider>("Card1"));
        Assert.Equal("P12", Get<tk2dSprite>("Card24").spriteName);
        Assert.True(Active("WinPopup"));
    }

    [Fact]
    public void AMismatchedPairTurnsBackAfterAPauseThatBlocksTaps()
    {
        OpenCards();
        // Cards 1 and 3 do not match, so the tap on Card2 during the pause is ignored and it stays
        // face down.
        Run("send Card1 checkPuzzle 1", "send Card3 checkPuzzle 2", "send Card2 checkPuzzle 1");
        Assert.Equal("P2", Get<tk2dSprite>("Card3").spriteName);
        Assert.Equal("Unknown", Get<tk2dSprite>("Card2").spriteName);
        // After 0.4 s both wrong cards have turned back, and the tap on Card2 is accepted.
        Run("wait 0.4", "send Card2 checkPuzzle 1");
        Assert.Equal(new[] { "Unknown", "P1", "Unknown" }, new[] { 1, 2, 3 }.Select(k => Get<tk2dSprite>("Card" + k).spriteName));
    }

    [Fact]
    public void MemoryCardsFailWhenTheirTimerRunsOut()
    {
        OpenCards();
        Run("wait 100");
        // After 100 s the timer reads 01:19; 80 s more runs it out and fails the level.
        Assert.Equal("01:19", Get<tk2dTextMesh>("CardTimer").text);
        Run("wait 80");
        Assert.True(Active("FailPopup"));
    }

    [Fact]
    public void WaypointFightsBringEnemiesOnThenTheEscortIsSaved()
    {
        Play(4);
        Run("send Board2 readyToStart");
        Assert.True(Active("FatBoy2"));
        Assert.True(Active("Enemy1"));
        // Each kill brings the next enemy on and moves StopPoint forward 10 units: z is 10, 20 and
        // 30 after kills 1 to 3.
        for (int i = 1; i <= 3; i++)
        {
            Kill("Enemy" + i);
            Run("wait 0.1");
            Assert.True(Active("Enemy" + (i + 1)));
            Assert.Equal(10f * i, Obj("StopPoint").transform.localPosition.z);
        }
        Assert.Equal(Invector.v_AIMotor.AIStates.Chase, Get<Invector.v_AIMotor>("Enemy3").currentState);
        // The goal is touched twice, yet it wins once, with the goal animation and closing board.
        Run("touch OnTriggerEnter EscortGoal Companion", "touch OnTriggerEnter EscortGoal Companion");
        Assert.True(Active("GoalAnim") && Active("Board3"));
        Assert.True(GameManager.Instance.win);
    }

    [Fact]
    public void LevelTensWaypointsMoveFromTheSecondEnemy()
    {
        Play(10);
        Run("send Board2 readyToStart");
        Kill("Enemy1");
        // On level 10 the first kill moves nothing; kills 2 to 4 move StopPoint to 10, 20 and 30,
        // and then Enemy5 comes on.
        Assert.Equal(0f, Obj("StopPoint").transform.localPosition.z);
        Assert.False(Active("Enemy5"));
        for (int i = 2; i <= 4; i++)
        {
            Kill("Enemy" + i);
            Run("wait 0.1");
            Assert.Equal(10f * (i - 1), Obj("StopPoint").transform.localPosition.z);
        }
        Assert.True(Active("Enemy5"));
    }

    [Fact]
    public void FightOfFiveOpensTheClosingStory()
    {
        Play(5);
        Run("send Board4 readyToStart");
        // FatBoy3 appears only with the closing board, after all five fighters are down, and the
        // controls are hidden.
        Assert.False(Active("FatBoy3"));
        for (int i = 1; i <= 5; i++) Kill("Fighter" + i);
        Run("wait 0.1");
        Assert.True(Active("Board5") && Active("FatBoy3"));
        Assert.False(Active("Canvas"));
    }

    [Fact]
    public void RaceCheckpointsLeadToTheEndThatStopsTheRival()
    {
        Play(6);
        Run("send Board6 readyToStart");
        Assert.True(Active("FatBoy5"));
        for (int i = 1; i <= 3; i++)
        {
            // Names with spaces are quoted. Each checkpoint destroys itself, shows the next one
            // and plays the Pause sound, which gives three plays.
            Run("touch OnTriggerEnter \"c_point (" + i + ")\" Player");
            Assert.Equal(0, Count("c_point (" + i + ")"));
            Assert.True(Active("c_point (" + (i + 1) + ")"));
        }
        Assert.Equal(3, Get<AudioSource>("Pause").playCount);
        // The fourth checkpoint stops the rival's spline movement and opens Board7.
        Run("touch OnTriggerEnter \"c_point (4)\" Player");
        Assert.False(Get<SWS.splineMove>("EliteGirl").moving);
        Assert.True(Active("Board7") && Active("FatBoy6"));
    }

    /// <summary>
    /// Fires once and waits 1.2 s, then returns a reference of the form Ball(Clone)#n, n being the
    /// number of live balls.
    /// </summary>
    string Shoot()
    {
        Run("send Slingshot1 Shoot", "wait 1.2");
        return "Ball(Clone)#" + Count("Ball(Clone)");
    }

    [Fact]
    public void SlingshotHitsCountThievesAndPublic()
    {
        Play(7);
        Run("send Board8 readyToStart");
        string ball = Shoot();
        // The ball flies at 50 along z, and the player turns toward Aim.
        Assert.Equal(50f, Get<Rigidbody>(ball).velocity.z, 3);
        Vector3 toAim = (Obj("Aim").transform.position - Obj("Player").transform.position).normalized;
        Assert.Equal(toAim.x, Obj("Player").transform.forward.x, 3);
        Assert.Equal(270f, Obj("Person1").transform.localEulerAngles.y, 2);
        Assert.True(Obj("Person1").transform.localPosition.x < 0);
        // One ball striking two thieves counts once, which gives 1/10; the hit thief loses its tag
        // and bag and gets the hit trigger.
        Run("touch OnCollisionEnter " + ball + " Thief1", "touch OnCollisionEnter " + ball + " Thief2");
        Assert.Equal("1/10", Get<tk2dTextMesh>("EnemyCount").text);
        Assert.Equal("Untagged", Obj("Thief1").tag);
        Assert.Null(Obj("Thief1").transform.Find("Bag"));
        Assert.Equal("hit_trigger", Get<Animator>("Thief1").triggers.Single());
        Run("touch OnCollisionEnter " + Shoot() + " Person1");
        Assert.Equal("1/4", Get<tk2dTextMesh>("InnocentCount").text);
    }

    [Fact]
    public void HittingFourOfThePublicFailsTheSlingshotLevel()
    {
        Play(7);
        Run("send Board8 readyToStart");
        // Person1 is hit twice, and both hits count, so four hits on the public fail the level.
        foreach (string person in new[] { "Person1", "Person2", "Person3", "Person1" })
            Run("touch OnCollisionEnter " + Shoot() + " " + person);
        Assert.True(Active("FailPopup"));
    }

    [Fact]
    public void BatFightOfTwelveWins()
    {
        Play(8);
        Assert.False(Active("FatBoy8"));
        Assert.True(Active("FatBoy9"));
        Assert.True(Active("OtherButton7"));
        // Eight bullet hits empty the dummy's bar.
        Run(Enumerable.Repeat("touch OnCollisionEnter Dummy Bullet", 8).ToArray());
        Assert.Equal(0, Get<Image>("DummyBar").fillAmount);
        for (int i = 1; i <= 11; i++) Kill("Bully" + i);
        // Eleven of twelve bullies down is not a win; the twelfth wins after 0.1 s.
        Assert.False(Active("WinPopup"));
        Kill("Bully12");
        Run("wait 0.1");
        Assert.True(Active("WinPopup"));
    }
}
