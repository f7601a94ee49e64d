/*
 * Sets up and watches each level's objects, keyed on the integer stored under the
 * "levelConditions" player preference. Start hides or shows level-specific objects once. Update
 * polls GameManager counters and flags every frame to open story panels or call LevelWin or
 * LevelFail on GamePlayScript. The public methods switch characters, arrows, mini-games and story
 * panels on or off at level steps. Static exposes the instance once Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelWiseObjectActive : MonoBehaviour
{
    public GameObject[] fatBoys;
    public GameObject[] GoArrow;
    public GameObject[] BackArrow;
    public GameObject[] Enemies;
    public GameObject[] miniGames;
    public GameObject[] slingshots;
    public GameObject homeworkDeliveryAnim;
    public GameObject classRoom;
    public GameObject bat;
    public GameObject schoolPublic;
    public static levelWiseObjectActive Static;
    // Start is called before the first frame update
    void Start()
    {
        // Static is assigned only here, so it stays null until this Start runs.
        Static = this;
        if(PlayerPrefs.GetInt("levelConditions") == 7)
        {
            schoolPublic.SetActive(false);
        }

        // The bat stays active only on levels 8 and 10. Every other value hides it, including 0,
        // which GetInt returns when the key is unset.
        if(PlayerPrefs.GetInt("levelConditions") != 8 && PlayerPrefs.GetInt("levelConditions") != 10)
        {
            bat.SetActive(false);
        }

        if(PlayerPrefs.GetInt("levelConditions") == 7)
        {
            slingshots[0].SetActive(true);
            slingshots[1].SetActive(true);
        }
        
        // startLevel8 checks for level 8 itself, so calling it on other levels does nothing.
        startLevel8();
    }

    // Update is called once per frame
    void Update()
    {
        // Each branch resets its counter or flag before acting, so it fires once per threshold
        // rather than every frame. For example, on level 5 the fifth kill resets count_enemy to 0
        // and shows fatBoys[3] with story[5].
        if (PlayerPrefs.GetInt("levelConditions") == 5 && GameManager.Instance.count_enemy >= 5)
        {
            GameManager.Instance.count_enemy = 0;
            GamePlayScript.Static.ColorChangeToZero();
            StartCoroutine(fade_script.Static.active());
            fatBoys[3].SetActive(true);
            GamePlayScript.Static.story[5].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 6 && GameManager.Instance.hitAllCheckPoints)
        {
            GameManager.Instance.hitAllCheckPoints = false;
            GamePlayScript.Static.ColorChangeToZero();
            StartCoroutine(fade_script.Static.active());
            fatBoys[6].SetActive(true);
            GamePlayScript.Static.story[7].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            // Win at 10 kills and fail at 4 innocents are checked one after another in the same
            // frame. If both thresholds are reached together, LevelWin and then LevelFail both
            // run.
            if(PlayerPrefs.GetInt("levelConditions") == 7 && GameManager.Instance.count_enemy >= 10)
            {
                GameManager.Instance.count_enemy = 0;
                GamePlayScript.Static.ColorChangeToZero();
                GamePlayScript.Static.LevelWin();
            }

            if(PlayerPrefs.GetInt("levelConditions") == 7 && GameManager.Instance.innocentPeople >= 4)
            {
                GameManager.Instance.innocentPeople = 0;
                GamePlayScript.Static.ColorChangeToZero();
                GamePlayScript.Static.LevelFail();
            }
        }
        else if(PlayerPrefs.GetInt("levelConditions") == 8 && GameManager.Instance.count_enemy >= 12)
        {
            GameManager.Instance.count_enemy = 0;
            GamePlayScript.Static.ColorChangeToZero();
            GamePlayScript.Static.LevelWin();
        }
    }

    public void startLevel2()
    {
        fatBoys[0].SetActive(false);
        GoArrow[0].SetActive(true);
    }

    public void afterPickupHomework()
    {
        // After the homework is collected, the outward arrow is replaced by the return arrow.
        GameManager.Instance.isHomewrokCollect = true;
        GoArrow[0].SetActive(false);
        BackArrow[0].SetActive(true);
    }

    public void homeworkDeliveryDialoges()
    {
        GamePlayScript.Static.ColorChangeToZero();
        StartCoroutine(fade_script.Static.active());
        homeworkDeliveryAnim.SetActive(true);
        GamePlayScript.Static.story[1].SetActive(true);
    }

    public void takeClass()
    {
        GamePlayScript.Static.ColorChangeToZero();
        StartCoroutine(fade_script.Static.active());
        classRoom.SetActive(false);
        // Level 3 opens miniGames[0] and level 9 opens miniGames[1]. Any other level only hides
        // the classroom.
        if(PlayerPrefs.GetInt("levelConditions") == 3)
        {
            miniGames[0].SetActive(true);
        }
        else if(PlayerPrefs.GetInt("levelConditions") == 9)
        {
            miniGames[1].SetActive(true);
        }
    }

    public void startLevel4()
    {
        fatBoys[1].SetActive(false);
        fatBoys[2].SetActive(true);
    }

    public void saveEscort()
    {
        GamePlayScript.Static.ColorChangeToZero();
        StartCoroutine(fade_script.Static.active());
        GamePlayScript.Static.story[3].SetActive(true);
    }

    /// <summary>
    /// Exactly five enemies are enabled, which matches the level 5 threshold of five kills in
    /// Update.
    /// </summary>
    public void startLevel5()
    {
        fatBoys[3].SetActive(false);
        Enemies[0].SetActive(true);
        Enemies[1].SetActive(true);
        Enemies[2].SetActive(true);
        Enemies[3].SetActive(true);
        Enemies[4].SetActive(true);
    }

    public void startLevel6()
    {
        fatBoys[4].SetActive(false);
        fatBoys[5].SetActive(true);
    }

    public void startLevel7()
    {
        fatBoys[7].SetActive(false);
    }

    /// <summary>
    /// This method is private and is called only from Start.
    /// </summary>
    void startLevel8()
    {
        if(PlayerPrefs.GetInt("levelConditions") == 8)
        {
            fatBoys[8].SetActive(false);
            fatBoys[9].SetActive(true);
        }
    }

    public void startLevel10()
    {
        fatBoys[10].SetActive(false);
        fatBoys[11].SetActive(true);
    }
}
