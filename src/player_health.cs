/*
 * Watches the third-person controller's current health and calls LevelFail once when it falls to
 * zero or below. When an enemyBullet hits, it destroys the bullet and passes 4 to Change_Health.
 */
using UnityEngine;

public class player_health : MonoBehaviour {
	
	private bool once;
	// Use this for initialization
	void Start () {
		once=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(getHealth()<=0 && !once){
			GamePlayScript.Static.LevelFail();
			// Keeps LevelFail from being called again on every later frame.
			once=true;
		}
	}
	
	void OnCollisionEnter(Collision other) {
		
		
		if(other.gameObject.tag=="enemyBullet")
		{
			Destroy(other.gameObject);
			gameObject.GetComponent<Invector.CharacterController.vThirdPersonController>().Change_Health(4);
			
		}
		
	}
	
	float getHealth(){
		
		return gameObject.GetComponent<Invector.CharacterController.vThirdPersonController>().currentHealth;
		
	}
	
}
