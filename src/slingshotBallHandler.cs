/*
 * Fires a ball prefab from throwpoint when another script runs the Shoot coroutine through the
 * Static reference. shooting blocks overlapping requests. After a 0.6 second wind-up the ball is
 * spawned at throwpoint's position and rotation and pushed along its forward axis, and shooting
 * opens again 0.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class slingshotBallHandler : MonoBehaviour {

    public GameObject ball;
    public GameObject throwpoint;
    public GameObject gun;
    public GameObject ThrowButton;

    GameObject Projectile;
    bool shooting;
    bool sit;

    public static slingshotBallHandler Static;

    // Use this for initialization
    void Start ()
    {
        // Static holds the instance that started most recently.
        Static = this;
        shooting = true;
    }
    void activeGun()
    {
        gun.SetActive(true);
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    public IEnumerator Shoot()
    {
        if (shooting)
        {
            shooting = false;
            yield return new WaitForSeconds(0.6f);

            Projectile = Instantiate(ball);
            Projectile.transform.position = throwpoint.transform.position;
            Projectile.transform.rotation = throwpoint.transform.rotation;

            Projectile.GetComponent<Rigidbody>().AddForce(throwpoint.transform.forward * 2500f);

            Invoke("reset", 0.5f);
        }
    }

    void reset(){
        shooting = true;
    }
}
