using UnityEngine;

public class Rotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		gameObject.transform.Rotate(new Vector3(0,0,0));
		// Spins toward y -1080 at 10 degrees per second, repeating from the start.
		iTween.RotateTo(gameObject, iTween.Hash("y",-1080f , "loopType",iTween.LoopType.loop,"speed",10f,"easeType",iTween.EaseType.linear));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
