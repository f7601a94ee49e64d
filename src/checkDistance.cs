/*
 * Each frame stores in zDist the distance between this object and the Player-tagged object found
 * once in Start.
 */
using UnityEngine;

public class checkDistance : MonoBehaviour
{
    Transform m_Transform;
    GameObject player;
    float xDist;
    float zDist;
    float y_euler;
    bool once;
    void Start()
    {
        once = false;
        player = GameObject.FindGameObjectWithTag("Player");

    }

    // Update is called once per frame
    void Update()
    {
        zDist = Vector3.Distance(player.transform.position, this.gameObject.transform.position);
    }
}
