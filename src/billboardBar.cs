/*
 * Each frame turns the object to match the main camera's facing and up direction, keeping it
 * screen-aligned; Start replaces any inspector camera.
 */
using UnityEngine;

public class billboardBar : MonoBehaviour
{

    public Camera m_Camera;
    void Start()
    {
        m_Camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    void Update()
    {
        //Make the GameObject look at the Camera
        transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward,
        m_Camera.transform.rotation * Vector3.up);
    }
}
