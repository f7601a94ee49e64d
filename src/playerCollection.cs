/*
 * Reacts to the player's trigger contacts by tag. An Item is destroyed and reported as picked up.
 * A Homework or class trigger has its BoxCollider disabled so it fires only once. Entering a class
 * also makes this Rigidbody kinematic, so physics stops moving it.
 */
using UnityEngine;
using DG.Tweening;

public class playerCollection : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        
	}

    void OnTriggerEnter(Collider other){
        if (other.tag == "Item")
        {
            Destroy(other.gameObject);
            levelWiseObjectActive.Static.afterPickupHomework();
        }
        else if (other.tag == "Homework")
        {
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            levelWiseObjectActive.Static.homeworkDeliveryDialoges();
        }
        else if (other.tag == "class")
        {
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            levelWiseObjectActive.Static.takeClass();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }

    }
}
