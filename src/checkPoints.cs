/*
 * Handles the player entering checkpoint triggers. A pointend object sets hitAllCheckPoints and,
 * when levelConditions is 6, sets win and stops the EliteGirl spline mover. A point object raises
 * checkpointsCollected and activates the next checkpoint. Both kinds then destroy themselves.
 */
using UnityEngine;
using DG.Tweening;

public class checkPoints : MonoBehaviour
{
    bool once;
    GameObject tmpx;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {

            //audio
            if (GameObject.Find("Pause"))
            {
                // The sound on the Pause object plays only if that object exists.
                GameObject.Find("Pause").GetComponent<AudioSource>().Play();
            }


            if (this.gameObject.tag == "pointend")
            {
                if (PlayerPrefs.GetInt("levelConditions") == 6)
                {
                    GameManager.Instance.win = true;
                    GameObject.Find("EliteGirl").GetComponent<SWS.splineMove>().Stop();
                }


                Destroy(this.gameObject);
                GameManager.Instance.hitAllCheckPoints = true;
            }
            else if (this.gameObject.tag == "point")
            {
                GameManager.Instance.checkpointsCollected++;

                // After the first point the count is 1, so this looks up "c_point (2)" under
                // Check_Point plus the levelConditions value, e.g. Check_Point3.
                if (GameObject.Find("Check_Point" + PlayerPrefs.GetInt("levelConditions")).transform.Find("c_point (" + (GameManager.Instance.checkpointsCollected + 1) + ")"))
                {
                    tmpx = GameObject.Find("Check_Point" + PlayerPrefs.GetInt("levelConditions")).transform.Find("c_point (" + (GameManager.Instance.checkpointsCollected + 1) + ")").gameObject;
                }
                else
                {
                    // When no next child exists, nothing is activated.
                    tmpx = null;
                }

                if (tmpx)
                {
                    tmpx.SetActive(true);

                }
                Destroy(this.gameObject);
            }
        }
    }
}
