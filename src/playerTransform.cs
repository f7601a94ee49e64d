/*
 * Moves the player between two environments through a door trigger. While a Player-tagged object
 * stays inside, the door object is shown. Pressing T, or calling doorOpen, fades the screen, turns
 * Enviromnment[0] off and Enviromnment[1] on, and places the player at transformPositions.
 * setToTransform blocks a second transfer until one second later.
 */
using UnityEngine;
using DG.Tweening;

public class playerTransform : MonoBehaviour {

	public enum TransformType
	{
		SchoolToCorridor,
		CorridorToSchool,
        SchoolToGym,
        GymToSchool,
        CorridorToClass,
        ClassToCorridor,
        CorridorToLab,
        LabToCorridor
	};

	public TransformType collider;
	public GameObject[] Enviromnment;
	public Transform transformPositions;
	public GameObject player;
	public GameObject door;
    public GameObject levels;

	private bool isCollide;
	private bool setToTransform;

	void Start () {
		isCollide = setToTransform = false;
	}

	void OnTriggerStay(Collider other){
		if(other.transform.tag == "Player"){
			isCollide = true;
			door.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other){
		if(other.transform.tag == "Player"){
			isCollide = false;
            door.SetActive(false);
		}
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.T) && isCollide && !setToTransform){
			setToTransform = true;
			playerTransformation();
		}   
	}

	void playerTransformation(){
        door.SetActive(false);
        GameController.Static.startFade();

        // Level conditions 4, 5, 6, 7 and 10 hide levels. The check for the return to the school
        // comes after this one, so for those two directions levels ends up shown.
        if (PlayerPrefs.GetInt("levelConditions") == 4 || PlayerPrefs.GetInt("levelConditions") == 5 || PlayerPrefs.GetInt("levelConditions") == 6 || PlayerPrefs.GetInt("levelConditions") == 7 || PlayerPrefs.GetInt("levelConditions") == 10)
        {
            levels.SetActive(false);
        }
        if (collider == TransformType.CorridorToSchool || collider == TransformType.GymToSchool) {
            levels.SetActive(true);
        }

		Enviromnment[0].SetActive(false);
		Enviromnment[1].SetActive(true);
		player.transform.position = transformPositions.transform.position;
		Invoke("resetToTransform" , 1);
	}

	void resetToTransform(){
		setToTransform = false;
	}
    public void doorOpen()
    {
        if (isCollide && !setToTransform)
        {
            setToTransform = true;
            playerTransformation();
        }   
    }
}
