/*
 * Drives the in-level controls, countdown and end states. Awake unpauses audio and time. Start
 * clears the GameManager result flags, then either shows the level's controls at once or shows its
 * story board with the controls hidden. ColorChangeToZero hides the controls and sets onetime, and
 * ColorChangeToOne shows the level's button set and clears it. Update counts down only while
 * onetime and _time are both false, and raises timeover below one second. LevelWin, LevelFail and
 * the timeout show a popup, may request an ad through TsAdsManager, and freeze time 0.1 seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlayScript : MonoBehaviour
{

    #region Local Variables

    //**** public var prafabs*****/
    [HideInInspector]
    public bool onetime;
    /// <summary>
    /// Indices in use: 0 pause, 1 fail, 2 win, 3 final-level win, 4 time over.
    /// </summary>
    public GameObject[] popups;
    public GameObject[] Player;
    public GameObject[] story;
    /// <summary>
    /// The active* methods switch these on by fixed index per level, so reordering either array
    /// changes which controls each level shows.
    /// </summary>
    public GameObject[] convas_buttons;
    public GameObject[] otherButtons;
    public GameObject convas;
    public GameObject HUD;
    public GameObject map;
    public GameObject loading;
    public tk2dTextMesh timer;
    /// <summary>
    /// Latches the timeout branch in Update so it runs only once.
    /// </summary>
    bool twotime;
    bool _time;
    /// <summary>
    /// Seconds left on the countdown.
    /// </summary>
    private float Count = 10;
    public static GamePlayScript Static;
    #endregion

    #region Class Built-in Methods

    void Awake()
    {
        // timeScale and AudioListener.pause are global Unity settings that stay set across scene
        // loads. This undoes the freeze and mute left by pause or end screens.
        AudioListener.pause = false;
        Time.timeScale = 1;
        // Requires an object named "AudioSource" with an AudioSource component, or this line
        // throws.
        GameObject.Find("AudioSource").GetComponent<AudioSource>().volume = 0.1f;
    }
    void Start()
    {
        // run time info ( static refancnce pointer is best way of useing  GameManager)*//            						
        Static = this;
        GameManager.Instance.gameover = false;
        GameManager.Instance.win = false;
        GameManager.Instance.timeover = false;
        GameManager.Instance.first_time = true;
        GameManager.Instance.count_enemy = 0;
        twotime = false;
        _time = true;
        timer = GameObject.Find("Timer").GetComponent<tk2dTextMesh>();
        // Levels 1, 3, 9 and any unlisted value show controls at once. Levels 2, 4, 5, 7 and 10
        // show a story board with the controls hidden. Level 6 does the same but hides the
        // controls 0.05 seconds later through Invoke.
        if (PlayerPrefs.GetInt("levelConditions") == 1 || PlayerPrefs.GetInt("levelConditions") == 3 || PlayerPrefs.GetInt("levelConditions") == 9)
        {
            ColorChangeToZero();
            ColorChangeToOne();
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 2 || PlayerPrefs.GetInt("levelConditions") == 4 || PlayerPrefs.GetInt("levelConditions") == 5 || PlayerPrefs.GetInt("levelConditions") == 7 || PlayerPrefs.GetInt("levelConditions") == 10)
        {
            ColorChangeToZero();
            start_story();
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 6)
        {
            Invoke("ColorChangeToZero", 0.05f);
            start_story();
        }
        else
        {
            ColorChangeToZero();
            ColorChangeToOne();
        }

        // Admob interstitial initialization
        TsAdsManager.InitializeAdmobInterstitial();
        TsAdsManager.HideAdmob();

    }
    // controling appearence of story boards for each level
    void start_story()
    {
        if (PlayerPrefs.GetInt("levelConditions") == 2 || PlayerPrefs.GetInt("levelConditions") == 4)
        {
            // Levels 2 and 4 map to story[0] and story[2]. The others are mapped by hand, so level
            // 10 shares story[2] with level 4.
            story[PlayerPrefs.GetInt("levelConditions") - 2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 5)
        {
            story[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 6)
        {
            story[6].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            story[8].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 10)
        {
            story[2].SetActive(true);
        }
    }
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // At Count 0.9 the timer already reads "00:00", so the timeout fires once the display
        // reaches zero.
        if (Count < 1.0f && !twotime)
        {
            GameManager.Instance.timeover = true;
            AudioListener.pause = true;
            // The time-over popup and ad appear only if no win or fail result came first.
            if (!GameManager.Instance.gameover && !GameManager.Instance.win)
            {
                ColorChangeToZero();
                popups[4].SetActive(true);
                showUnityAd();
            }
            // WaitForSeconds uses scaled time, so the freeze lands one tenth of a second later,
            // while timeScale is still 1.
            StartCoroutine(TimeZero());
            onetime = true;
            twotime = true;
        }
        if (!onetime && !_time)
        {
            Count -= Time.deltaTime;
            // With Count 75.4, minutes is 1 and seconds 15, shown as "01:15".
            float minutes = Mathf.FloorToInt(Count / 60);
            float seconds = Mathf.FloorToInt(Count % 60);
            timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
        // Re-hides the controls every frame after any result, so a later ColorChangeToOne is
        // undone on the next frame.
        if (GameManager.Instance.timeover || GameManager.Instance.gameover || GameManager.Instance.win)
        {
            ColorChangeToZero();
        }
    }
    #endregion

    #region Class Custom Methods
    //************** btnNextLevel button function ******************//
    void btnNextLevel()
    {
        TsAdsManager.VisibleAdmob();
        Application.LoadLevel("1_Levels");
    }
    //************** pause button function ******************//
    void btnPause()
    {
        AudioListener.pause = true;
        // The pause popup appears only with no result showing, but time is frozen either way.
        // btnResume restores it.
        if (!GameManager.Instance.gameover && !GameManager.Instance.timeover && !GameManager.Instance.win)
        {
            ColorChangeToZero();
            popups[0].SetActive(true);
        }
        Time.timeScale = 0;

    }
    IEnumerator TimeZero()
    {
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0;
    }
    //************** btnMenu button function ******************//
    void btnMenu()
    {
        // Invoke runs on scaled time, so timeScale must be back at 1 or adForMenu would never
        // fire.
        Time.timeScale = 1;
        loading.SetActive(true);
        popups[0].SetActive(false);
        popups[1].SetActive(false);
        popups[2].SetActive(false);
        popups[3].SetActive(false);
        popups[4].SetActive(false);
        Invoke("adForMenu", 1f);
    }
    //**** Admob method using*******// 
    void adForMenu()
    {
        TsAdsManager.VisibleAdmob();
        TsAdsManager.ShowAdmobInterstitial();
        Application.LoadLevel("0_MainMenu");
    }
    //************** btnReplay button function ******************//
    void btnReplay()
    {
        Time.timeScale = 1;
        // Reloads the current scene, so Awake and Start reset the flags and counters.
        Application.LoadLevel(Application.loadedLevel);
    }
    //**** resume button function****// 
    void btnResume()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        ColorChangeToOne();
        popups[0].SetActive(false);
    }
    //************** ColorChangeToOne function ******************//
    public void ColorChangeToOne()
    {
        onetime = false;
        AudioListener.pause = false;
        activeButtonsForLevels();
        // In level 1 the Pause object stays where ColorChangeToZero moved it. Other levels tween
        // it back to local y 1.85.
        if (PlayerPrefs.GetInt("levelConditions") != 1)
        {
            iTween.MoveTo(GameObject.Find("Pause"), iTween.Hash("y", 1.85f, "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }
    //************** ColorChangeToZero function ******************//
    public void ColorChangeToZero()
    {
        // Setting onetime also halts the countdown in Update.
        onetime = true;
        convas.SetActive(false);
        HUD.SetActive(false);
        map.SetActive(false);
        iTween.MoveTo(GameObject.Find("Pause"), iTween.Hash("y", 4.0f, "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
    }
    // called after level win
    public void LevelWin()
    {
        // win is set even after a fail or timeout, but the win popup, unlock and ad run only if
        // neither came first.
        GameManager.Instance.win = true;
        if (!GameManager.Instance.gameover && !GameManager.Instance.timeover)
        {
            ColorChangeToZero();
            if (PlayerPrefs.GetInt("levelConditions") == 10)
            {
                // Level 10 uses its own popup and stores the SetTick flag.
                PlayerPrefs.SetInt("SetTick", 1);
                popups[3].SetActive(true);
            }
            else
            {
                popups[2].SetActive(true);
            }
            openLock();
            showChart();
        }
        StartCoroutine(TimeZero());
    }
    //***** control opening of next level(Level conditions)*******//
    void openLock()
    {
        // Unlocks only when the level just won is the highest unlocked, capped at 10. With Level
        // 4, winning level 4 stores 5, while replaying level 2 leaves 4.
        if (PlayerPrefs.GetInt("Level") < 10)
        {
            if (PlayerPrefs.GetInt("levelConditions") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);

            }
        }
    }
    void showChart()
    {
        ColorChangeToZero();
        AudioListener.pause = true;
        // The Chartboost call waits 0.1 seconds of scaled time through Invoke.
        Invoke("chart", 0.1f);
    }
    //************** LevelFail function ******************//
    public void LevelFail()
    {
        GameManager.Instance.gameover = true;
        Handheld.Vibrate();
        if (!GameManager.Instance.win && !GameManager.Instance.timeover)
        {
            ColorChangeToZero();
            popups[1].SetActive(true);
            showUnityAd();
        }
        StartCoroutine(TimeZero());
    }
    // Control the reward ads function
    void showUnityAd()
    {
        ColorChangeToZero();
        AudioListener.pause = true;
        Invoke("unity", 0.1f);
    }
    // control unique tools/buttons of each level
    void activeButtonsForLevels()
    {
        // Level 1 gets convas_buttons[0] and the map without the HUD. Levels 2, 3, 4, 5 and 9 get
        // every convas button. Levels 6, 7, 8 and 10 get fixed subsets. Any other value enables
        // nothing.
        if (PlayerPrefs.GetInt("levelConditions") == 1)
        {
            convas.SetActive(true);
            convas_buttons[0].SetActive(true);
            map.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("levelConditions") == 2 || PlayerPrefs.GetInt("levelConditions") == 3 || PlayerPrefs.GetInt("levelConditions") == 4 || PlayerPrefs.GetInt("levelConditions") == 5 || PlayerPrefs.GetInt("levelConditions") == 9)
        {
            HUD.SetActive(true);
            convas.SetActive(true);
            activeDefaultButtons();

        }
        else if (PlayerPrefs.GetInt("levelConditions") == 6)
        {
            HUD.SetActive(true);
            convas.SetActive(true);
            activeRaceButton();

        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            HUD.SetActive(true);
            convas.SetActive(true);
            activeShootButtons();

        }
        else if (PlayerPrefs.GetInt("levelConditions") == 8 || PlayerPrefs.GetInt("levelConditions") == 10)
        {
            HUD.SetActive(true);
            convas.SetActive(true);
            activeBatFight();

        }

    }
    void activeDefaultButtons()
    {
        foreach (GameObject i in convas_buttons)
        {
            i.SetActive(true);
        }
    }
    void activeRaceButton()
    {
        convas_buttons[0].SetActive(true);
        convas_buttons[4].SetActive(true);
        convas_buttons[5].SetActive(true);
        otherButtons[0].SetActive(true);
        otherButtons[1].SetActive(true);
        // Race and shoot layouts both switch otherButtons[2] off. The bat-fight layout leaves it
        // unchanged.
        otherButtons[2].SetActive(false);

    }
    void activeShootButtons()
    {

        convas_buttons[0].SetActive(true);
        convas_buttons[4].SetActive(true);
        convas_buttons[5].SetActive(true);
        otherButtons[2].SetActive(false);
        otherButtons[3].SetActive(true);
        otherButtons[5].SetActive(true);
        otherButtons[6].SetActive(true);
    }
    void activeBatFight()
    {
        convas_buttons[0].SetActive(true);
        convas_buttons[3].SetActive(true);
        convas_buttons[4].SetActive(true);
        convas_buttons[5].SetActive(true);
        otherButtons[7].SetActive(true);

    }
    //******* unity method using********//
    void unity()
    {
        // This method and chart exist so Invoke can call them by name string. Renaming either
        // stops the ad call without any compile error.
        TsAdsManager.ShowUnityAd();
    }
    void chart()
    {
        TsAdsManager.ShowChartboost();
    }
    #endregion
}								//GamePlayScript.cs end
