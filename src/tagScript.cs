/*
 * On level condition 1, once GameManager's tag and onetime flags are both set, grows every tag
 * object to full scale over 2 seconds. ScaleZero then shrinks them back to zero after a 4 second
 * delay. Clearing onetime stops Update from starting the tweens again.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Ultimate;

public class tagScript : MonoBehaviour {

    public GameObject[] tags;

    void Start () {

    }

    void Update () {

        if (PlayerPrefs.GetInt("levelConditions") == 1 && GameManager.Instance.tag && GameManager.Instance.onetime)
        {
            foreach (GameObject tag in tags)
            {
                iTween.ScaleTo(tag, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "ScaleZero",
                    "oncompletetarget", this.gameObject));
            }
            GameManager.Instance.onetime = false;
        }
    }


    void ScaleZero()
    {
        foreach (GameObject tag in tags)
        {
            iTween.ScaleTo(tag, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 2f, "delay", 4f, "easetype", iTween.EaseType.linear));
        }
    }
}
