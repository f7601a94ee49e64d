/*
 * On startup, turns off ragdoll physics by destroying every CharacterJoint and Rigidbody on the
 * player object and its children.
 */
using UnityEngine;

public class RagdollScript : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        DisableRagdoll(false);
    }

    void DisableRagdoll(bool active)
    {
        Component[] joints = player.GetComponentsInChildren(typeof(CharacterJoint));
        foreach (CharacterJoint joint in joints)
        {
            // Destroy takes effect at the end of the frame, so the array already collected stays
            // valid during the loop.
            Destroy(joint);
        }
        Component[] rb = player.GetComponentsInChildren(typeof(Rigidbody));
        foreach (Rigidbody r in rb)
        {
            Destroy(r);
        }
        Component[] c = player.GetComponentsInChildren(typeof(Collider));
        foreach (Collider coll in c)
        {
  
        }      
    }
   
}
