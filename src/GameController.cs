/*
 * Sets up a play scene from the stored "levelConditions" value. Awake publishes the instance
 * through Static and resets the shared GameManager counters and flags. Start then enables that
 * level's LPlay object and places the player at a fixed position and heading. Update refreshes two
 * progress texts only on level 7, and startFade runs the fade coroutine supplied by fade_script.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public GameObject[] LPlay;
    public GameObject player;
    public tk2dTextMesh[] texts;
    /// <summary>
    /// Assigned in Awake, so other scripts can reach this instance from their own Start onward.
    /// </summary>
    public static GameController Static;
    void Awake()
    {
        Static = this;
        // Done in Awake so each level begins with zero counts and cleared flags before any Start
        // method reads them.
        GameManager.Instance.checkpointsCollected = 0;
        GameManager.Instance.trainingCounter = 0;
        GameManager.Instance.innocentPeople = 0;
        GameManager.Instance.fingBoxCount = 0;
        GameManager.Instance.hitAllCheckPoints = false;
        GameManager.Instance.isHomewrokCollect = false;
        GameManager.Instance.mobileControls = false;
    }
    void Start()
    {
        intialization();
    }
    void Update()
    {
        if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            // Shows progress against fixed targets: 3 enemies and 2 people give "3/10" and "2/4".
            texts[0].text = (GameManager.Instance.count_enemy + "/10").ToString();
            texts[1].text = (GameManager.Instance.innocentPeople + "/4").ToString();
        }
    }
    //************** Intialization function******************//
    void intialization()
    {
        // Levels 1 to 10 each get an LPlay entry and a spawn pose. Any other value leaves every
        // LPlay entry as it is and the player unmoved.
        activeLevels();
        if (PlayerPrefs.GetInt("levelConditions") == 1)
        {
            move_player(player, new Vector3(-21.6f, -6.86f, -6.86f), new Vector3(0f, 180f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 2)
        {
            move_player(player, new Vector3(-27.6f, -6.342f, -45.1f), new Vector3(0f, 202f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 3)
        {
            move_player(player, new Vector3(-82.56f, -8.32f, -21.86f), new Vector3(0f, 180f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 4)
        {
            move_player(player, new Vector3(-73.4f, -8.32f, 35.8f), new Vector3(0f, 180f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 5)
        {
            move_player(player, new Vector3(11.75f, -5.974f, -119.63f), new Vector3(0f, 180f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 6)
        {
            move_player(player, new Vector3(11.42f, -8.12f, -81.28f), new Vector3(0f, 270f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            move_player(player, new Vector3(-49.8f, -5.1f, -77f), new Vector3(0f, 0f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 8)
        {
            move_player(player, new Vector3(18.3f, -9.795f, -79.42f), new Vector3(0f, 270f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 9)
        {
            // Levels 9 and 10 reuse the spawn poses of levels 3 and 4.
            move_player(player, new Vector3(-82.56f, -8.32f, -21.86f), new Vector3(0f, 180f, 0f));
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 10)
        {
            move_player(player, new Vector3(-73.4f, -8.32f, 35.8f), new Vector3(0f, 180f, 0f));
        }
    }
    /// <summary>
    /// Position is set in the parent's local space but rotation in world Euler angles. A moved or
    /// rotated parent therefore shifts where the player lands, but not which way it faces.
    /// </summary>
    void move_player(GameObject name, Vector3 pos, Vector3 rot)
    {
        name.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        name.transform.eulerAngles = new Vector3(rot.x, rot.y, rot.z);
    }

    // active levels from level conditoin
    void activeLevels()
    {
        if (PlayerPrefs.GetInt("levelConditions") == 1)
        {
            LPlay[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 2)
        {
            LPlay[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 3)
        {
            LPlay[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 4)
        {
            LPlay[3].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 5)
        {
            LPlay[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 6)
        {
            LPlay[5].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            LPlay[6].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 8)
        {
            LPlay[7].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 9)
        {
            LPlay[8].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 10)
        {
            LPlay[9].SetActive(true);
        }
    }

    // fade in/fade out function
    public void startFade()
    {
        // The coroutine runs on this GameController, so the fade stops if this object is
        // deactivated.
        StartCoroutine(fade_script.Static.active());
    }

}
