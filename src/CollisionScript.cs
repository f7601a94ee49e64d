/*
 * Treats a UI Image's fill as a health bar and drains it whenever an object tagged bullet collides
 * with this one.
 */
using UnityEngine;
using UnityEngine.UI;
public class CollisionScript : MonoBehaviour {
	
	private bool once;
	private int temp;
	// Use this for initialization
	void Start () {
		once=false;
	}
	
	void OnCollisionEnter(Collision other) {
		
		if(other.gameObject.tag=="bullet")
		{
			getDamage();
		}
		
		if(getHealth()==0 && !once ){
			
			once=true;
		}
		
	}
	
	void getDamage(){
		
		// Each hit removes 0.13. From full (1), seven hits leave 0.09, and the eighth is clamped
		// to 0 by Image.
		filling.fillAmount=filling.fillAmount-0.13f;
		
	}
	
	float getHealth(){
		
		
		return filling.fillAmount;
		
	}
	public Image filling;
}
