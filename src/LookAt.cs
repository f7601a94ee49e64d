/*
 * Turns the object every frame to face the object tagged Player, which is looked up once at start.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
	private GameObject Player;
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update () {
		transform.LookAt(Player.transform);
	}
}
