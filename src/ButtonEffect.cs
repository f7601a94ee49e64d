/*
 * Slides the object once, linearly, to x = 7.1 at 2 units per second.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {
	void Start () {
		
		iTween.MoveTo(gameObject, iTween.Hash("x",7.1f ,"speed",2f,"easeType",iTween.EaseType.linear));
	
		
	}
	
	void Update () {
	
	}
}
