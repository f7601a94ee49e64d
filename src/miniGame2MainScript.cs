/*
 * Drives the matching board. 1.5 seconds after Start it hides every card face and enables its
 * button, then counts down from 180 seconds on the timer text. When less than one second remains
 * it fails the level once. When 12 pairs are counted it resets the count and reports a win.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class miniGame2MainScript : MonoBehaviour {

    public GameObject[] boxes;
    public tk2dTextMesh timer;
    bool onetime;
    bool twotime;
    float Count = 180f;
    void Start ()
    {
        onetime = true;
        twotime = false;
        Invoke("startFinding" , 1.5f);
	}

	void Update ()
	{
        if (Count < 1f && !twotime)
        {
            GamePlayScript.Static.ColorChangeToZero();
            GamePlayScript.Static.LevelFail();
            // onetime stops the countdown, and twotime keeps the fail from repeating.
            onetime = true;
            twotime = true;
        }

        if (!onetime)
        {
            Count -= Time.deltaTime;
            // For example, a Count of 125.7 gives 2 minutes and 5 seconds and shows 02:05.
            float minutes = Mathf.FloorToInt(Count / 60);
            float seconds = Mathf.FloorToInt(Count % 60);
            timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }

        if (GameManager.Instance.fingBoxCount >= 12)
        {
            GameManager.Instance.fingBoxCount = 0;
            GamePlayScript.Static.LevelWin();
        }
	}

    void startFinding()
    {
        foreach (GameObject box in boxes)
        {
            box.GetComponent<tk2dSprite>().SetSprite(box.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Unknown"));
            box.GetComponent<tk2dButton>().enabled = true;
        }
        GameManager.Instance.isBoxOpen = true;
        onetime = false;
    }
}
