/*
 * Steps through dialogue panels stored as children of this object, where count is the index of the
 * visible panel. changeDialoges hides the current panel and shows the next. readyToStart hides the
 * current panel, fades in, and starts the level chosen by the saved levelConditions.
 * doneDialogesNowWin hides the panel and reports a win.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Ultimate;

public class storyForLevels : MonoBehaviour {

    public enum LevelType
    {
        Level2Story,
        Level3Story,
        Level4Story,
        Level5Story,
    };

    public LevelType text;
    int count;

    void Start () {
        count = 0;

    }
	
    public void changeDialoges()
    {
        count += 1;
        // Callers must stop at the last panel, because GetChild throws for an index equal to
        // childCount.
        this.gameObject.transform.GetChild(count-1).gameObject.SetActive(false);
        this.gameObject.transform.GetChild(count).gameObject.SetActive(true);
    }

    public void readyToStart()
    {
        this.gameObject.transform.GetChild(count).gameObject.SetActive(false);

        StartCoroutine(fade_script.Static.active());
        GamePlayScript.Static.ColorChangeToOne();
        // Any other levelConditions value, such as 3, only fades in and starts no level.
        if (PlayerPrefs.GetInt("levelConditions") == 2)
        {
            // Level 2 starts only if the homework has not been collected yet.
            if (!GameManager.Instance.isHomewrokCollect)
            {
                levelWiseObjectActive.Static.startLevel2();
            }
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 4 || PlayerPrefs.GetInt("levelConditions") == 10)
        {
            if (PlayerPrefs.GetInt("levelConditions") == 4)
                levelWiseObjectActive.Static.startLevel4();
            else
                levelWiseObjectActive.Static.startLevel10();

        }
        else if (PlayerPrefs.GetInt("levelConditions") == 5)
        {
            levelWiseObjectActive.Static.startLevel5();
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 6)
        {
            levelWiseObjectActive.Static.startLevel6();
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            levelWiseObjectActive.Static.startLevel7();
        }
    }

    public void doneDialogesNowWin()
    {
        this.gameObject.transform.GetChild(count).gameObject.SetActive(false);
        GamePlayScript.Static.LevelWin();
    }
}
