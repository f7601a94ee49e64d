/*
 * Walks an object back and forth along its local z axis forever. move and move_back each tween 20
 * units at 1 unit per second and turn the object to face its direction of travel. Each names the
 * other as iTween's oncomplete callback on this GameObject, so the two alternate endlessly.
 */
using UnityEngine;

public class Move_People : MonoBehaviour {
	
	/// <summary>
	/// moveLeft starts toward +z and moveRight starts toward -z.
	/// </summary>
	public enum moveType {moveLeft,moveRight};
	public moveType movement;
	
	// Use this for initialization
	void Start () {
		move ();
	}
	
	private void move(){
		if(movement==moveType.moveLeft){
			gameObject.transform.localEulerAngles = new Vector3(0,0,0);
			// The target is relative to the current position, so each leg is 20 units; starting
			// from z 5, the object goes to 25 and then back to 5.
			iTween.MoveTo(gameObject, iTween.Hash("z",transform.localPosition.z+20f, "speed",1f , "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete" , "move_back" , "oncompletetarget" , gameObject));
		}
		else if (movement==moveType.moveRight){
			// A 180-degree turn about y makes the object face -z while it moves that way.
			gameObject.transform.localEulerAngles = new Vector3(0,180,0);
			iTween.MoveTo(gameObject, iTween.Hash("z",transform.localPosition.z-20f, "speed",1f , "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete" , "move_back" , "oncompletetarget" , gameObject));
		}
	}
	
	private void move_back(){
		if(movement==moveType.moveLeft){
			gameObject.transform.localEulerAngles = new Vector3(0,180,0);
			iTween.MoveTo(gameObject, iTween.Hash("z",transform.localPosition.z-20f, "speed",1f , "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete" , "move" , "oncompletetarget" , gameObject));
		}
		else if (movement==moveType.moveRight){
			gameObject.transform.localEulerAngles = new Vector3(0,0,0);
			iTween.MoveTo(gameObject, iTween.Hash("z",transform.localPosition.z+20f, "speed",1f , "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete" , "move" , "oncompletetarget" , gameObject));
		}
		
	}
}
