/*
 * Holds minute, second and millisecond fields, with seconds starting at 50, and fetches the tk2d
 * text mesh at start.
 */
using UnityEngine;

public class TimeHandler : MonoBehaviour {

	public float f_Munites ;
	public float f_Miliseconds ;
	
	private tk2dTextMesh timer;
	
	public float f_Seconds = 50;
	
	void Start () {
		timer = gameObject.GetComponent<tk2dTextMesh>();
	}
	
	void Update () {
	}
}
