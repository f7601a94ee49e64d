/*
 * Steers this object's NavMeshAgent toward the object tagged Player, found once in Start, and
 * updates the destination on every fifth frame.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Object = UnityEngine.Object;


public class FollowPlayer : MonoBehaviour
{
    int count = 0;
    GameObject Player;
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
    }
    void Update()
    {
        count = count + 1;
        if (count % 5 == 0)
        {
            GetComponent<NavMeshAgent>().SetDestination(Player.transform.position);
        }
    }
}
