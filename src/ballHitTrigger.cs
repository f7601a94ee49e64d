/*
 * On the first collision with an Enemy- or Boss-tagged object, plays that object's hit_trigger
 * animation and raises a GameManager counter; once then ignores every later hit on this object.
 */
using UnityEngine;

public class ballHitTrigger : MonoBehaviour
{
    private bool once;
    private void Start()
    {
        once = false;
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag == "Enemy")
        {
            if (once == false)
            {
                once = true;
                // Once retagged, the enemy can no longer be found by searches for the Enemy tag.
                other.transform.tag = "Untagged";
                GameManager.Instance.count_enemy++;
                Destroy(other.gameObject.transform.GetChild(0).gameObject);
                other.gameObject.GetComponent<Animator>().SetTrigger("hit_trigger");
            }
        }
        if (other.transform.tag == "Boss")
        {
            if (once == false)
            {
                once = true;
                GameManager.Instance.innocentPeople++;
                other.gameObject.GetComponent<Animator>().SetTrigger("hit_trigger");
            }
        }
    }
}
