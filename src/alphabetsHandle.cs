/*
 * Slides the object left at 1.7 units per second and destroys it after time seconds.
 */
using UnityEngine;
using System.Collections;

public class alphabetsHandle : MonoBehaviour
{
    public float time = 6f;
    IEnumerator Start()
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

    void Update()
    {
        this.gameObject.transform.Translate(Vector3.left * Time.deltaTime * 1.7f);
    }
}
