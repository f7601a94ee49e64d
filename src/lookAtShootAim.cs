using UnityEngine;

public class lookAtShootAim : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame this turns the player so it faces this object's position.
        player.transform.LookAt(this.transform);
    }
}
