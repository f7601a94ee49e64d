/*
 * Runs a tutorial made of trigger checkpoints. Each checkpoint carries this script, and they share
 * progress through GameManager.trainingCounter. When the player's root object enters a checkpoint,
 * the checkpoint disables itself, removes its first two children and fades. Half a second later it
 * enables the next point and its UI. The fifth checkpoint wins the level.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class trainingScript : MonoBehaviour {

    public GameObject[] points;
    public GameObject[] handAnim;
    public GameObject invectorCam;
    bool once;

    // Use this for initialization
    void Start () {
        once = false;
        // animForOnce is shared, so only the first checkpoint to start shows the intro hint, locks
        // the camera and shows the first button, even though every checkpoint runs Start.
        if (!GameManager.Instance.animForOnce) { 
            GameManager.Instance.animForOnce = true;
            GamePlayScript.Static.convas_buttons[0].SetActive(true);
            invectorCam.GetComponent<vThirdPersonCamera>().lockCamera = true;
            handAnim[0].SetActive(true);
            Invoke("setAnimFalse" , 5);
        }
	}

    /// <summary>
    /// Unity runs OnTriggerEnter as a coroutine when it returns IEnumerator, which allows the
    /// half-second wait below.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    { 
		if(other.gameObject.transform.root.tag == "Player" && !once)
		{
            once = true;
            GameManager.Instance.trainingCounter += 1;
            this.gameObject.GetComponent<BoxCollider>().enabled = false;

            // Any child count above zero is treated as at least two children, because both index 0
            // and index 1 are destroyed.
            if (this.gameObject.transform.childCount > 0)
            {
                Destroy(this.gameObject.transform.GetChild(0).gameObject);
                Destroy(this.gameObject.transform.GetChild(1).gameObject);
            }
            // The fifth checkpoint skips the fade and goes to the win instead.
            if (GameManager.Instance.trainingCounter != 5)
            {
                StartCoroutine(fade_script.Static.active());
            }
            yield return new WaitForSeconds(0.5f);
            if (GameManager.Instance.trainingCounter == 1)
            {
                points[1].SetActive(true);
                GamePlayScript.Static.convas_buttons[1].SetActive(true);
                GamePlayScript.Static.convas_buttons[2].SetActive(true);
                GamePlayScript.Static.convas_buttons[3].SetActive(true);
                GamePlayScript.Static.ColorChangeToOne();
            }
            else if (GameManager.Instance.trainingCounter == 2)
            {
                points[2].SetActive(true);
                handAnim[1].SetActive(true);
                Invoke("setAnimFalse", 5);
                invectorCam.GetComponent<vThirdPersonCamera>().lockCamera = false;
                GamePlayScript.Static.convas_buttons[4].SetActive(true);
                GamePlayScript.Static.ColorChangeToOne();
            }
            else if (GameManager.Instance.trainingCounter == 3)
            {
                points[3].SetActive(true);
                GamePlayScript.Static.convas_buttons[5].SetActive(true);
                GamePlayScript.Static.ColorChangeToOne();
            }
            else if (GameManager.Instance.trainingCounter == 4)
            {
                points[4].SetActive(true);
                GamePlayScript.Static.HUD.SetActive(true);
                GamePlayScript.Static.ColorChangeToOne();
            }
            else if (GameManager.Instance.trainingCounter == 5)
            {
                GamePlayScript.Static.ColorChangeToZero();
                GamePlayScript.Static.LevelWin();
            }
        }
    }
    /// <summary>
    /// Both hints are turned off, whichever one scheduled this call.
    /// </summary>
    void setAnimFalse()
    {
        handAnim[0].SetActive(false);
        handAnim[1].SetActive(false);
    }
}
