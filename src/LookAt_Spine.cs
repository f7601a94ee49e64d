using UnityEngine;

public class LookAt_Spine : MonoBehaviour {
	
	
	private GameObject Player;
	// Use this for initialization
	void Start () {
		Player = GameObject.Find("mixamorig:Hips");
		
	}
	
	// Update is called once per frame
	void Update () {
		 transform.LookAt(Player.transform);
	}
}
