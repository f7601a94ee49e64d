/*
 * Destroys its GameObject time seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class destroSelf : MonoBehaviour {
    public float time = 6f;
    IEnumerator Start()
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }
}
