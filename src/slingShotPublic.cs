/*
 * Moves an object back and forth along one local axis with iTween, at speed 2 with linear easing,
 * and never stops. startMove travels distance units in the chosen direction and then calls
 * moveBack. moveBack travels the same distance the other way and calls startMove again. Before
 * each leg the object is turned to face the way it travels.
 */
using UnityEngine;

public class slingShotPublic : MonoBehaviour {

	/// <summary>
	/// XP and XN move along local x, and ZP and ZN move along local z. XP and ZP start in the
	/// positive direction, and XN and ZN start in the negative direction.
	/// </summary>
	public enum moveType{
		moveXP,
		moveXN,
		moveZP,
		moveZN
	};

	public moveType movement;
	public float distance;

	void Start () {
		startMove();	
	}

	void startMove(){
		if (movement == moveType.moveXP)
		{
			// A yaw of 90 faces +x in Unity's axes. A yaw of 270 faces -x, 0 faces +z and 180
			// faces -z.
			gameObject.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
            // Targets are measured from the position at the start of each leg, not from a stored
            // start point. For example, x of 3 with distance 5 moves to 8, and moveBack then
            // returns to 3.
            iTween.MoveTo(gameObject, iTween.Hash("x", transform.localPosition.x+distance, "speed",2f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete", "moveBack",
                        "oncompletetarget", gameObject));
        }

        else if (movement == moveType.moveXN) {
		gameObject.transform.localEulerAngles = new Vector3(0f, 270f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("x", transform.localPosition.x -distance, "speed",2f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete", "moveBack",
                        "oncompletetarget", gameObject));
        }
        else if (movement == moveType.moveZP) {
		gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("z", transform.localPosition.z+distance, "speed",2f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete", "moveBack",
                        "oncompletetarget", gameObject));
        }
        else if (movement == moveType.moveZN) {
		gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("z", transform.localPosition.z-distance, "speed",2f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete", "moveBack",
                        "oncompletetarget", gameObject));
        }
    }

	/// <summary>
	/// oncompletetarget sends iTween's completion message back to this object, which keeps the two
	/// methods alternating.
	/// </summary>
	void moveBack(){
		if (movement == moveType.moveXP)
		{
			gameObject.transform.localEulerAngles = new Vector3(0f, 270f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("x", transform.localPosition.x-distance, "speed",2f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete", "startMove",
                        "oncompletetarget", gameObject));
		}

		else if (movement == moveType.moveXN) {
			gameObject.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("x", transform.localPosition.x+distance, "speed",2f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete", "startMove",
                        "oncompletetarget", gameObject));
        }
		else if (movement == moveType.moveZP) {
			gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("z", transform.localPosition.z-distance, "speed",2f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete", "startMove",
                        "oncompletetarget", gameObject));	    
		}
		else if (movement == moveType.moveZN) {
			gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("z", transform.localPosition.z+distance, "speed",2f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete", "startMove",
                        "oncompletetarget", gameObject));
		}
	}
}
