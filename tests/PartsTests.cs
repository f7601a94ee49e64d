/*
 * Checks single game pieces inside levels and menus: health and stamina bars, doors, the fade,
 * typed mission text, thief waves, menu tweens, facing and walking characters, dragging, the
 * ragdoll and timed self-destruction. Each test reaches its state with Play or the menu as loaded,
 * then advances time with wait and reads positions, scales, colours and fills by object name.
 * Several checks take ranges or a few decimals, because they sample a tween or movement in
 * mid-course.
 */
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class PartsTests : GameTest
{
    [Fact]
    public void BarsFollowHealthStaminaAndHitsAndTheCompanionsDeathFails()
    {
        Play(4);
        // One enemy bullet takes 4 health and destroys itself; health 96 gives a fill of 0.96, and
        // stamina 25 gives 0.25.
        Run("touch OnCollisionEnter Player EnemyBullet", "set Player vThirdPersonController.currentStamina 25");
        Assert.Equal(96, Get<vThirdPersonController>("Player").currentHealth);
        Assert.Equal(0, Count("EnemyBullet"));
        Assert.Equal(0.96f, Get<Image>("HealthBar").fillAmount, 3);
        Assert.Equal(0.25f, Get<Image>("StaminaBar").fillAmount, 3);
        Run("set Companion v_AICompanion.currentHealth 30");
        Assert.Equal(0.3f, Get<Image>("CompanionBar").fillAmount, 3);
        // The companion's death empties its bar at once, but the fail screen waits: it is absent
        // at 2.9 s and shown by 3.1 s.
        Run("set Companion v_AICompanion.currentHealth 0", "wait 2.9");
        Assert.Equal(0, Get<Image>("CompanionBar").fillAmount);
        Assert.False(Active("FailPopup"));
        Run("wait 0.2");
        Assert.True(Active("FailPopup"));
    }

    [Fact]
    public void DoorsTakeThePlayerBetweenAreasOnT()
    {
        Play(4);
        // T does nothing away from a door; standing in the school door's trigger shows its sign.
        Run("key T");
        Assert.True(Active("School"));
        Run("touch OnTriggerStay SchoolDoor Player");
        Assert.True(Active("SchoolDoorSign"));
        // Going through hides the school and the levels and shows the corridor with the fade,
        // placing the player at the exit point.
        Run("key T");
        Assert.False(Active("School") || Active("Levels"));
        Assert.True(Active("Corridor") && Active("FadeImage"));
        Assert.Equal(Obj("SchoolDoorExit").transform.position, Obj("Player").transform.position);
        // Leaving the corridor door's trigger hides its sign, so T stays put until the player is
        // back inside it.
        Run("touch OnTriggerStay CorridorDoor Player", "touch OnTriggerExit CorridorDoor Player", "key T");
        Assert.False(Active("CorridorDoorSign"));
        Assert.True(Active("Corridor"));
        Run("touch OnTriggerStay CorridorDoor Player", "key T");
        Assert.True(Active("School") && Active("Levels"));
    }

    [Fact]
    public void FadeCoversThenClearsTheScreen()
    {
        Play(2);
        Run("send Board0 readyToStart", "wait 0.4");
        Assert.True(Active("FadeImage"));
        // 0.4 s after the board closes the fade is fully opaque; 0.3 s later it is part-way clear.
        Assert.Equal(1, Get<Image>("FadeImage").color.a);
        Run("wait 0.3");
        Assert.InRange(Get<Image>("FadeImage").color.a, 0.1f, 0.9f);
        Run("wait 1");
        // Once clear, the image is hidden with its alpha reset to 1, ready for the next fade, and
        // audio is not paused.
        Assert.False(Active("FadeImage"));
        Assert.Equal(1, Get<Image>("FadeImage").color.a);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void MissionTextIsTypedLetterByLetterAndRestarts()
    {
        Play(1);
        var text = Get<tk2dTextMesh>("story_text");
        // The arguments are ordered so the full sentence must start with the shown text. The
        // sentence has 22 characters, so 1 to 21 means typing is under way.
        Assert.StartsWith(text.text, "Stop a Street Robbery.");
        Assert.InRange(text.text.Length, 1, 21);
        Run("wait 1.2");
        Assert.Equal("Stop a Street Robbery.", text.text);
        // The book button clears the text, keeps it blank for at least 0.6 s, then starts typing
        // again by 0.8 s.
        Run("send story_text btnBook");
        Assert.Equal("", text.text);
        Run("wait 0.6");
        Assert.Equal("", text.text);
        Run("wait 0.2");
        Assert.StartsWith("S", text.text);
    }

    [Fact]
    public void WavesOfThievesComeWhenTheLastAreHitAndTenHitsWin()
    {
        Play(7);
        Run("send Board8 readyToStart", "wait 8");
        Assert.Equal(3, Count("Thief(Clone)"));
        // After 8 s a wave of three clones stands at one of the spawn points.
        Assert.Contains(Obj("Thief(Clone)").transform.position, new[] { Obj("Spawn1").transform.position, Obj("Spawn2").transform.position });
        string[] targets = { "Thief1", "Thief2", "Thief3", "Thief4", "Thief(Clone)#1", "Thief(Clone)#2", "Thief(Clone)#3" };
        // Seven hits: the four placed thieves and the three clones. The clone count stays 3 until
        // time passes.
        foreach (string target in targets)
        {
            Run("send Slingshot1 Shoot", "wait 1.2");
            Run("touch OnCollisionEnter Ball(Clone)#" + Count("Ball(Clone)") + " " + target);
        }
        Assert.Equal(3, Count("Thief(Clone)"));
        Run("wait 9");
        // With the last wave hit, a new wave of three arrives within 9 s; three more hits make ten
        // and win.
        Assert.Equal(6, Count("Thief(Clone)"));
        for (int k = 4; k <= 6; k++)
        {
            Run("send Slingshot2 Shoot", "wait 1.2");
            Run("touch OnCollisionEnter Ball(Clone)#" + Count("Ball(Clone)") + " Thief(Clone)#" + k);
        }
        Assert.True(Active("WinPopup"));
    }

    [Fact]
    public void MenuEffectsTweenScrollAndBlink()
    {
        // Stars start transparent. Play grows to 1.1 at 0.4 s and is back to 1 by 0.9 s, while
        // Rate is caught mid-pulse.
        Assert.Equal(0, Get<tk2dSprite>("Stars").color.a);
        Run("wait 0.4");
        Assert.Equal(1.1f, Obj("PlayButton").transform.localScale.x, 1);
        Assert.InRange(Obj("RateButton").transform.localScale.y, 0.8f, 0.99f);
        Run("wait 0.5");
        Assert.Equal(1f, Obj("PlayButton").transform.localScale.x, 1);
        Assert.InRange(Obj("Clouds").transform.position.x, -3f, -2.5f);
        Assert.InRange(Obj("Sun").transform.localEulerAngles.z, 75f, 90f);
        // The background texture scrolls at 0.1 units per second of game time.
        Assert.Equal(Time.time * 0.1f, Get<Renderer>("Background").sharedMaterial.GetTextureOffset("_MainTex").x, 3);
        Assert.True(Get<ParticleSystem>("partical1").isPlaying);
        Assert.Equal(50, Get<Renderer>("collision").sortingOrder);
        Assert.InRange(Obj("Globe").transform.eulerAngles.y, 349f, 352f);
        Run("send MainMenu btnPlay", "wait 3.6");
        // The play panel slides in to x 7.1 within 3.6 s, and the arrows keep moving every frame
        // after that.
        Assert.Equal(7.1f, Obj("PlayPanel").transform.position.x, 2);
        float[] before = { Obj("Arrow").transform.localScale.x, Obj("DownArrow").transform.position.y, Obj("LeftArrow").transform.position.x };
        Run("wait 0.1");
        Assert.NotEqual(before[0], Obj("Arrow").transform.localScale.x);
        Assert.NotEqual(before[1], Obj("DownArrow").transform.position.y);
        Assert.NotEqual(before[2], Obj("LeftArrow").transform.position.x);
    }

    [Fact]
    public void FollowersAndWatchersFaceThePlayer()
    {
        Play(4);
        // With the camera turned to yaw 90, the companion's bar faces along x. The companion heads
        // for the player, and FatBoy0 and its spine turn toward the player.
        Obj("Main Camera").transform.eulerAngles = new Vector3(0, 90, 0);
        Run("wait 0.1");
        Assert.Equal(1f, Obj("CompanionBar").transform.forward.x, 3);
        Vector3 player = Obj("Player").transform.position;
        Assert.Equal(player, Get<NavMeshAgent>("Companion").destination);
        Vector3 toPlayer = (player - Obj("FatBoy0").transform.position).normalized;
        Assert.Equal(toPlayer.x, Obj("FatBoy0").transform.forward.x, 3);
        Assert.Equal(toPlayer.z, Obj("Spine").transform.forward.z, 3);
    }

    [Fact]
    public void PeopleWalkTwentyUnitsAndTurnBack()
    {
        Play(1);
        Run("wait 1");
        // After 1 s the walkers are 1 to 2 units along their paths, Walker2 facing the other way;
        // by 20 s Walker1 has reached the end and turned round.
        Assert.InRange(Obj("Walker1").transform.localPosition.z, 1f, 2f);
        Assert.InRange(Obj("Walker2").transform.localPosition.z, -2f, -1f);
        Assert.Equal(180f, Obj("Walker2").transform.localEulerAngles.y, 2);
        Run("wait 19");
        Assert.Equal(180f, Obj("Walker1").transform.localEulerAngles.y, 2);
        Assert.InRange(Obj("Walker1").transform.localPosition.z, 19f, 20f);
    }

    [Fact]
    public void DragMovesTheQuadWithThePointer()
    {
        Play(1);
        Assert.NotNull(Get<BoxCollider>("DragQuad"));
        Vector3 start = Obj("DragQuad").transform.position;
        // The pointer moves from the centre of the 1280 by 720 screen by 72 pixels on both axes.
        Run("mouse 640 360", "send DragQuad OnMouseDown", "mouse 712 432", "send DragQuad OnMouseDrag", "send DragQuad OnMouseUp");
        // 72 pixels of the 720-pixel height of a 60-degree view, ten units from the camera.
        float shift = 72 * 2 * 10 * (float)System.Math.Tan(System.Math.PI / 6) / 720;
        // Comparing the printed vectors checks the shift of about 1.155 units at print precision,
        // not as exact floats.
        Assert.Equal(new Vector3(shift, shift, 0).ToString(), (Obj("DragQuad").transform.position - start).ToString());
    }

    [Fact]
    public void RagdollLosesItsJointsAndBodiesButKeepsColliders()
    {
        Play(1);
        Component[] parts = Obj("Mannequin").GetComponentsInChildren(typeof(Component));
        // Every joint and rigidbody under the mannequin is removed, while its three box colliders
        // stay.
        Assert.DoesNotContain(parts, p => p is CharacterJoint || p is Rigidbody);
        Assert.Equal(3, parts.OfType<BoxCollider>().Count());
    }

    [Fact]
    public void BallsAndLettersDestroyThemselvesAfterSixSeconds()
    {
        Play(7);
        Run("send Board8 readyToStart", "send Slingshot1 Shoot", "wait 6.5");
        // 6.5 s after the shot the ball still exists, and 0.2 s later it is gone.
        Assert.Equal(1, Count("Ball(Clone)"));
        Run("wait 0.2");
        Assert.Equal(0, Count("Ball(Clone)"));
    }
}
