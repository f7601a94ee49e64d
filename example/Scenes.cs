// The host's three scenes: blank objects that the scripts find by name or hold in their fields,
// with those fields set as the Inspector would. No art, and no positions beyond those the scripts read.
using System.Linq;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Scene builders run while Engine.LoadScene has its building flag set, and Awake runs only after
/// the builder returns, so every field set here is in place before any script's Awake reads it.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Scenes are appended in call order, so these get build indices 0, 1 and 2. AddScene first
        // drops a scene of the same name, so calling Register again still leaves three.
        Engine.AddScene("0_MainMenu", MainMenu);
        Engine.AddScene("1_Levels", Levels);
        Engine.AddScene("2_GamePlay", GamePlay);
    }

    /// <summary>
    /// The parent is set before SetActive, so a child of an inactive parent is inactive in the
    /// hierarchy whatever its own flag. Engine wakes only active objects after the build; the
    /// others wake when they are first shown.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Numbering starts at 1, so Objs("Lock", 10) gives Lock1 to Lock10 at array indices 0 to 9;
    /// the host's commands use these names.
    /// </summary>
    static GameObject[] Objs(string prefix, int count, GameObject parent = null, bool active = true) =>
        Enumerable.Range(1, count).Select(i => Obj(prefix + i, parent, active)).ToArray();

    /// <summary>
    /// Returns the first T on the object, which is the one just added only when the object had none
    /// before; the chains below use .gameObject to get back to the object and add the next
    /// component.
    /// </summary>
    static T With<T>(this GameObject go) where T : Component { go.AddComponent<T>(); return go.GetComponent<T>(); }

    static tk2dSprite Sprite(GameObject go, tk2dSpriteCollectionData collection, string name)
    {
        var sprite = go.With<tk2dSprite>();
        // The collection is set first because the sprite id is looked up by name in that
        // collection.
        sprite.Collection = collection;
        sprite.spriteId = collection.GetSpriteIdByName(name);
        return sprite;
    }

    static void MainMenu()
    {
        Obj("AudioSource").With<AudioSource>().gameObject.With<BgSoundController>();
        var ads = Obj("Ads").With<TsAdsManager>();
        ads.PSBannerID = "banner-id";
        ads.PSInterstitialID = "interstitial-id";
        ads.PSUnityID = "unity-id";
        ads.BannerPosition = AMPosition.Bottom;
        ads.GooglePackage = "com.example.schoolgame";
        ads.GameAccount = AccountName.JalvaNex;
        ads.GameGenre = GameType.Game3D;
        Obj("MainMenu").With<MainMenuScript>();
        // Dialog stays active with zero scale rather than being deactivated, so its scripts run
        // and Engine.Send still delivers messages to it.
        Obj("Dialog").transform.localScale = Vector3.zero;
        Obj("PlayButton").With<ScaleBtnEffect>();
        Obj("RateButton").With<jellyeffect>();
        Obj("Stars").With<tk2dSprite>().gameObject.With<BlinkEffect>();
        Obj("Clouds").With<ScrollScript>();
        Obj("Background").With<MeshRenderer>().gameObject.With<bgScrollling>().speed = 0.1f;
        // Each of the two objects gets both a ParticleSystem and a Renderer.
        foreach (string name in new[] { "collision", "partical1" })
            Obj(name).With<ParticleSystem>().gameObject.With<Renderer>();
        var sun = Obj("Sun").With<LoopRotate>();
        sun._rotate = LoopRotate.rotationType.rotate_Z;
        sun.speed = 90;
        Obj("Globe").With<Rotation>();
    }

    static void Levels()
    {
        var levels = Obj("Levels").With<LevelsScript>();
        // One collection holds both tabs' normal and pressed sprites.
        var tabs = new tk2dSpriteCollectionData("MainMission", "MainMissionPress", "SideMission", "SideMissionPress");
        levels.MainMissionsButton = new[] { Obj("MainTab"), Obj("SideTab") };
        // The main tab starts with its pressed sprite and the side tab with its normal one,
        // matching MainList active and SideList inactive below.
        Sprite(levels.MainMissionsButton[0], tabs, "MainMissionPress");
        Sprite(levels.MainMissionsButton[1], tabs, "SideMission");
        levels.MainMissions = new[] { Obj("MainList"), Obj("SideList", active: false) };
        // Missions, locks and ticks are built in the same order, so Mission1, Lock1 and Tick1
        // share index 0; all locks start shown and all ticks hidden.
        levels.Missions = Objs("Mission", 10);
        foreach (GameObject mission in levels.Missions) mission.With<MeshRenderer>();
        levels.MissionLocks = Objs("Lock", 10);
        levels.MissionTick = Objs("Tick", 10, active: false);
        levels.loadingMenu = Obj("LoadingMenu", active: false);
        // Fill is a child of the inactive LoadingMenu, so it stays inactive in the hierarchy, and
        // unwoken, until LoadingMenu is activated.
        levels.filling = Obj("Fill", levels.loadingMenu);
        levels.filling.With<tk2dClippedSprite>();
        // The story sprite uses a ten-page collection, S1 to S10, and starts on S1.
        Sprite(Obj("Story"), new tk2dSpriteCollectionData(Enumerable.Range(1, 10).Select(i => "S" + i).ToArray()), "S1");
        Obj("Play").With<tk2dButton>();
        Obj("Back").With<tk2dButton>();
        Obj("Arrow").With<ArrowEffect>();
        Obj("PlayPanel").With<ButtonEffect>();
        Obj("DownArrow").With<DownArrowEffect>();
        Obj("LeftArrow").With<LeftArrowEffect>();
    }

    static void GamePlay()
    {
        GameObject cam = Obj("Main Camera", tag: "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10); // ten units behind the drag quad, which it sees
        cam.With<Camera>().gameObject.With<vThirdPersonCamera>();
        GameObject player = Obj("Player", tag: "Player");
        player.With<Rigidbody>();
        player.With<BoxCollider>();
        player.With<vThirdPersonController>();
        player.With<playerCollection>();
        player.With<player_health>();
        // An empty child of the player, found by this exact name.
        Obj("mixamorig:Hips", player);

        var gp = Obj("GamePlay").With<GamePlayScript>();
        // Popup indices follow this list: 0 is PausePopup and 4 is TimeUpPopup; all start hidden.
        gp.popups = new[] { "PausePopup", "FailPopup", "WinPopup", "FinalWinPopup", "TimeUpPopup" }.Select(n => Obj(n, active: false)).ToArray();
        gp.Player = new[] { player };
        gp.convas = Obj("Canvas");
        // These names start at 0, unlike Objs, so CanvasButton0 to CanvasButton5 match their array
        // indices.
        gp.convas_buttons = Enumerable.Range(0, 6).Select(i => Obj("CanvasButton" + i, gp.convas, false)).ToArray();
        // OtherButton3 is the slingshots' throw button, set in the level 7 setup below.
        gp.otherButtons = Enumerable.Range(0, 8).Select(i => Obj("OtherButton" + i, gp.convas, false)).ToArray();
        gp.HUD = Obj("HUD");
        gp.map = Obj("Map");
        gp.loading = Obj("Loading", active: false);
        // Story boards by the index GamePlayScript and levelWiseObjectActive use; each page is a child.
        gp.story = Enumerable.Range(0, 9).Select(i => Obj("Board" + i, active: false)).ToArray();
        // Each board holds a storyForLevels script, an active Page1 and an inactive Page2; the
        // board itself is inactive, so both pages are inactive in the hierarchy.
        foreach (GameObject board in gp.story)
        {
            board.With<storyForLevels>();
            Obj("Page1", board);
            Obj("Page2", board, false);
        }
        Obj("Timer").With<tk2dTextMesh>().gameObject.With<TimeHandler>();
        Obj("Pause").With<AudioSource>();
        // Fade stays active while its image object starts hidden.
        Obj("Fade").With<fade_script>().fadeImg = Obj("FadeImage", active: false).With<Image>().gameObject;
        // Tagged bullets with colliders, so the host's touch command has a collider to pass when
        // one of them is the other side of a contact.
        Obj("EnemyBullet", tag: "enemyBullet").With<BoxCollider>();
        Obj("Bullet", tag: "bullet").With<BoxCollider>();
        // Both bars are tied to the same player object.
        Obj("HealthBar").With<Image>().gameObject.With<healthController>().Player = player;
        Obj("StaminaBar").With<Image>().gameObject.With<staminaController>().Player = player;

        GameObject levelsRoot = Obj("Levels");
        // Level1 to Level10 start inactive under one root; L[0] is Level1, so L[i] is level i + 1.
        GameObject[] L = Objs("Level", 10, levelsRoot, false);
        var gc = Obj("GameController").With<GameController>();
        gc.LPlay = L;
        gc.player = player;
        // texts[0] shows the enemy count and texts[1] the innocent count.
        gc.texts = new[] { Obj("EnemyCount").With<tk2dTextMesh>(), Obj("InnocentCount").With<tk2dTextMesh>() };
        // Anything under Prefabs is inactive in the hierarchy, so its scripts never wake or update
        // and Engine.Send drops messages sent to it.
        GameObject prefabs = Obj("Prefabs", active: false);

        var lw = Obj("LevelObjects").With<levelWiseObjectActive>();
        // Twelve FatBoys, of which only indices 0, 1, 3, 4, 7, 8 and 10 start active.
        lw.fatBoys = Enumerable.Range(0, 12).Select(i => Obj("FatBoy" + i, active: new[] { 0, 1, 3, 4, 7, 8, 10 }.Contains(i))).ToArray();
        lw.fatBoys[0].With<LookAt>();
        // The spine script sits on a child of FatBoy1, not on FatBoy1 itself.
        Obj("Spine", lw.fatBoys[1]).With<LookAt_Spine>();
        lw.classRoom = Obj("ClassRoom");
        lw.bat = Obj("Bat");
        lw.schoolPublic = Obj("SchoolPublic");

        // Level 1: training points, each with two markers, and the hands that hint at the controls.
        GameObject[] hands = Objs("Hand", 2, L[0], false);
        GameObject[] points = Objs("Point", 5, L[0], false);
        // Every point gets the same shared points and hands arrays and the same camera.
        foreach (GameObject point in points)
        {
            point.With<BoxCollider>();
            var training = point.With<trainingScript>();
            training.points = points;
            training.handAnim = hands;
            training.invectorCam = cam;
            Obj("Ring", point);
            Obj("Beam", point);
        }
        // Only Point1 is switched on, yet it stays inactive in the hierarchy until Level1 itself
        // is activated.
        points[0].SetActive(true);
        // Levels 1 to 3 each get their own story_text with a reading script.
        for (int i = 0; i < 3; i++) Obj("story_text", L[i]).With<tk2dTextMesh>().gameObject.With<BookReadingScript>();

        // Level 2: the homework to pick up and the place to deliver it.
        Obj("Item", L[1], tag: "Item").With<BoxCollider>();
        Obj("Homework", L[1], tag: "Homework").With<BoxCollider>();
        // Each arrow array holds one object, hidden at first.
        lw.GoArrow = new[] { Obj("GoArrow", L[1], false) };
        lw.BackArrow = new[] { Obj("BackArrow", L[1], false) };
        lw.homeworkDeliveryAnim = Obj("DeliveryAnim", L[1], false);
        lw.homeworkDeliveryAnim.With<homeworkDelivery>();

        // Levels 3 and 9: the class trigger opens mini-game 1 or 2.
        Obj("Class", L[2], tag: "class").With<BoxCollider>();
        // Both class triggers are named Class. Host.Find puts active objects first, so with only
        // Level9 shown, "Class" finds that level's trigger; "Class#2" picks the other one.
        Obj("Class", L[8], tag: "class").With<BoxCollider>();
        var letters = new tk2dSpriteCollectionData("A", "A Press", "B", "B Press", "C", "C Press", "D", "D Press");
        GameObject mg1 = Obj("MiniGame1", active: false);
        var game1 = mg1.With<miniGame1>();
        // Letters A to D sit under Prefabs, tagged a to d in lower case.
        game1.alphabets = new[] { "A", "B", "C", "D" }.Select(n => Obj(n, prefabs, tag: n.ToLower())).ToArray();
        foreach (GameObject letter in game1.alphabets)
        {
            // Each letter shows the unpressed sprite of its own name, for example A rather than A
            // Press.
            Sprite(letter, letters, letter.name);
            letter.With<Collider2D>();
        }
        game1.currentPercentage = Obj("Score", mg1).With<tk2dTextMesh>();
        Obj("AlphaPos", mg1);
        // The checker carries a Collider2D, which the host passes as OTHER for contact messages
        // ending in 2D.
        Obj("Checker", mg1).With<checkAlphabets>().gameObject.With<AudioSource>().gameObject.With<Collider2D>();
        GameObject mg2 = Obj("MiniGame2", active: false);
        var game2 = mg2.With<miniGame2MainScript>();
        // Thirteen names: Unknown followed by P1 to P12.
        var cards = new tk2dSpriteCollectionData(new[] { "Unknown" }.Concat(Enumerable.Range(1, 12).Select(i => "P" + i)).ToArray());
        // Card k shows pair (k + 1) / 2 face up until the game starts; its button sends that number.
        game2.boxes = Objs("Card", 24, mg2);
        for (int k = 0; k < 24; k++)
        {
            // For k = 0 and 1 this gives P1; for k = 22 and 23 it gives P12, so each pair sprite
            // appears on two adjacent cards.
            Sprite(game2.boxes[k], cards, "P" + (k / 2 + 1));
            // Every card's button starts disabled.
            game2.boxes[k].With<tk2dButton>().enabled = false;
            game2.boxes[k].With<BoxCollider>();
            game2.boxes[k].With<miniGame2>();
        }
        game2.timer = Obj("CardTimer", mg2).With<tk2dTextMesh>();
        // miniGames[0] is mini-game 1 and miniGames[1] is mini-game 2.
        lw.miniGames = new[] { mg1, mg2 };

        // Levels 4 and 10: waypoint fights and the companion to escort to the goal.
        Escort(L[3], waypointHandler.LevelType.level4, 4);
        Escort(L[9], waypointHandler.LevelType.level10, 5);

        // Level 5: five to fight.
        lw.Enemies = Objs("Fighter", 5, L[4], false);
        // Per the v_AIMotor replacement, each fighter adds one to the enemy count once its health
        // drops to zero; these start inactive under an inactive level.
        foreach (GameObject fighter in lw.Enemies) fighter.With<v_AIMotor>();

        // Level 6: the race's checkpoints, the last one ending it, and the rival.
        GameObject route = Obj("Check_Point6", L[5]);
        for (int i = 1; i <= 4; i++)
            Obj("c_point (" + i + ")", route, i == 1, i < 4 ? "point" : "pointend").With<BoxCollider>().gameObject.With<checkPoints>();
        // The rival walks forward each frame until Stop is called.
        Obj("EliteGirl", L[5]).With<SWS.splineMove>().gameObject.With<checkDistance>();

        // Level 7: slingshots, thieves to hit, public to spare, and waves of thieves.
        GameObject ball = Obj("Ball", prefabs);
        ball.With<Rigidbody>();
        ball.With<BoxCollider>();
        ball.With<ballHitTrigger>();
        ball.With<destroSelf>();
        // The thief template, tagged Enemy with a Bag child, is what the spawner's waves use.
        GameObject thief = Obj("Thief", prefabs, tag: "Enemy");
        thief.With<Animator>().gameObject.With<BoxCollider>();
        Obj("Bag", thief);
        lw.slingshots = Objs("Slingshot", 2, L[6], false);
        foreach (GameObject slingshot in lw.slingshots)
        {
            var handler = slingshot.With<slingshotBallHandler>();
            handler.ball = ball;
            handler.throwpoint = Obj("ThrowPoint", slingshot);
            handler.gun = Obj("Gun", slingshot, false);
            // Both slingshots share OtherButton3 as their throw button.
            handler.ThrowButton = gp.otherButtons[3];
        }
        for (int i = 1; i <= 7; i++)
        {
            // i = 1 to 4 makes Thief1 to Thief4 tagged Enemy, each with a Bag; i = 5 to 7 makes
            // Person1 to Person3 tagged Boss.
            GameObject walker = i <= 4 ? Obj("Thief" + i, L[6], tag: "Enemy") : Obj("Person" + (i - 4), L[6], tag: "Boss");
            walker.With<Animator>().gameObject.With<BoxCollider>();
            if (i <= 4) Obj("Bag", walker);
            var patrol = walker.With<slingShotPublic>();
            // i % 4 gives the values 1, 2, 3, 0, 1, 2, 3 for the seven walkers.
            patrol.movement = (slingShotPublic.moveType)(i % 4);
            patrol.distance = 6;
        }
        Obj("Aim", L[6]).With<lookAtShootAim>().player = player;
        var spawner = Obj("Spawner", L[6]).With<WaveSpawner>();
        // Two identical waves, each of three thieves at rate 1.
        spawner.waves = new[] { 1, 2 }.Select(_ => new WaveSpawner.Wave { enemy = new[] { thief.transform }, count = 3, rate = 1 }).ToArray();
        spawner.spawnPoints = Objs("Spawn", 2, L[6]).Select(s => s.transform).ToArray();
        spawner.spawnPoints[0].localPosition = new Vector3(-10, 0, 0);
        // The two spawn points sit 20 units apart, at x = -10 and x = 10 in the level's local
        // space.
        spawner.spawnPoints[1].localPosition = new Vector3(10, 0, 0);

        // Level 8: twelve to fight with the bat, and a dummy that bullets hurt.
        GameObject[] bullies = Objs("Bully", 12, L[7]);
        // Unlike level 5's fighters, the bullies are active themselves and wait only on Level8
        // being shown.
        foreach (GameObject bully in bullies) bully.With<v_AIMotor>();
        GameObject dummy = Obj("Dummy", L[7]);
        // The dummy's bar image is a child of the dummy.
        dummy.With<CollisionScript>().filling = Obj("DummyBar", dummy).With<Image>();

        // Doors between the school and the corridor: stand in one and press T.
        GameObject school = Obj("School"), corridor = Obj("Corridor", active: false);
        Door("SchoolDoor", school, corridor, playerTransform.TransformType.SchoolToCorridor, player, levelsRoot);
        // The two doors mirror each other. CorridorDoor lives in the corridor, which starts
        // inactive, so that door stays inactive until the corridor is shown.
        Door("CorridorDoor", corridor, school, playerTransform.TransformType.CorridorToSchool, player, levelsRoot);

        Obj("Walker1").With<Move_People>().movement = Move_People.moveType.moveLeft;
        Obj("Walker2").With<Move_People>().movement = Move_People.moveType.moveRight;
        GameObject tags = Obj("Tags");
        tags.With<tagScript>().tags = Objs("Tag", 2, tags);
        Obj("DragQuad").With<Drag>();
        GameObject model = Obj("Mannequin");
        // Mannequin, Arm and Leg each get a joint, a rigidbody and a box collider; Arm and Leg are
        // children of Mannequin.
        foreach (GameObject part in new[] { model, Obj("Arm", model), Obj("Leg", model) })
            part.With<CharacterJoint>().gameObject.With<Rigidbody>().gameObject.With<BoxCollider>();
        // The ragdoll script's player field points back at the mannequin itself.
        model.With<RagdollScript>().player = model;
        Obj("Slide").With<SlideEffect>();
    }

    static void Escort(GameObject level, waypointHandler.LevelType type, int enemies)
    {
        var waypoints = Obj("Waypoints", level).With<waypointHandler>();
        waypoints.lvl = type;
        waypoints.positions = Objs("Pos", 4, waypoints.gameObject);
        // Pos1 to Pos4 are 10 units apart along local z, at 0, 10, 20 and 30.
        for (int i = 0; i < 4; i++) waypoints.positions[i].transform.localPosition = new Vector3(0, 0, 10 * i);
        waypoints.stopPoint = Obj("StopPoint", level);
        // Level 10's handler brings on only its last enemy; the others are there from the start.
        waypoints.enemies = Enumerable.Range(1, enemies).Select(i => Obj("Enemy" + i, level, enemies == 5 && i < 5)).ToArray();
        foreach (GameObject enemy in waypoints.enemies) enemy.With<v_AIMotor>();
        // Tagged CompanionAI, the companion carries the AI, a collider, a NavMeshAgent and the
        // follow script.
        GameObject companion = Obj("Companion", level, tag: "CompanionAI");
        companion.With<v_AICompanion>();
        companion.With<BoxCollider>();
        companion.With<NavMeshAgent>();
        companion.With<FollowPlayer>();
        GameObject bar = Obj("CompanionBar", level);
        // The bar's health controller reads the companion built just above.
        bar.With<Image>().gameObject.With<companionHealthController>().companion = companion;
        bar.With<billboardBar>();
        var goal = Obj("EscortGoal", level).With<escortStoryScript>();
        goal.gameObject.With<BoxCollider>();
        // The goal's animation object starts hidden.
        goal.Anim = Obj("GoalAnim", level, false);
    }

    static void Door(string name, GameObject from, GameObject to, playerTransform.TransformType type, GameObject player, GameObject levels)
    {
        // Each door object sits in the area it leads out of.
        var door = Obj(name, from).With<playerTransform>();
        door.gameObject.With<BoxCollider>();
        door.collider = type;
        // Element 0 is the area being left and element 1 the area being entered.
        door.Enviromnment = new[] { from, to };
        // The exit point is placed in the destination area.
        door.transformPositions = Obj(name + "Exit", to).transform;
        door.player = player;
        // The door's sign starts hidden inside its own area.
        door.door = Obj(name + "Sign", from, false);
        door.levels = levels;
    }
}
