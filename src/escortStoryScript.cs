/*
 * When a CompanionAI-tagged object first enters this trigger, sets the win flag, activates Anim
 * and saves escort progress through levelWiseObjectActive.
 */
using UnityEngine;
using DG.Tweening;
public class escortStoryScript : MonoBehaviour
{
    public GameObject Anim;

    bool once;
    // Use this for initialization
    void Start()
    {
        once = false;
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "CompanionAI" && once == false)
        {
            once = true;
            GameManager.Instance.win = true;
            Anim.SetActive(true);

            //save escort here

            levelWiseObjectActive.Static.saveEscort();
        }
    }
}
