/*
 * Drives the level-select screen. It seeds saved progress in PlayerPrefs, shows the selected
 * mission and its completion ticks, and on Play stores the choice and loads the gameplay scene
 * asynchronously. btnMissions sets number, which btnPlay checks against the unlocked Level before
 * loading. Update polls the AsyncOperation only after btnPlay sets isOk, filling a clipped sprite
 * as a progress bar.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour
{
	/// <summary>
	/// Holds the handle from LoadLevelAsync. It stays null until btnPlay runs, so Update reads it
	/// only behind isOk.
	/// </summary>
	public AsyncOperation bar;
	public GameObject[] MainMissionsButton;
	public GameObject[] MainMissions;
	public GameObject[] Missions;
	public GameObject[] MissionLocks;
	public GameObject[] MissionTick;
	public GameObject loadingMenu;
	public GameObject filling;
	
	private bool btnPress;
	private bool isOk;
	/// <summary>
	/// Holds the selected mission, 1-based. Arrays are indexed with number - 1, and the value is
	/// saved as levelConditions.
	/// </summary>
	private int number;
	void Awake(){
		// Resets the time scale so this scene runs at normal speed even if an earlier scene
		// changed it.
		Time.timeScale=1;
	}
	void Start ()
	{
		AudioListener.pause=false;

		btnPress=false;
		number=1;
		
		// GetInt returns 0 for a missing key, so a first run is seeded with level 1 unlocked and
		// mission 1 selected.
		if(PlayerPrefs.GetInt("Level")==0)
			PlayerPrefs.SetInt("Level",1);
		
		if(PlayerPrefs.GetInt("levelConditions")==0)
			PlayerPrefs.SetInt("levelConditions",1);
		
		foreach(GameObject mission in Missions)
			mission.GetComponent<MeshRenderer>().enabled=false;
		
		// levelConditions is 1-based; for example, a stored 3 shows Missions[2].
		Missions[PlayerPrefs.GetInt("levelConditions")-1].GetComponent<MeshRenderer>().enabled=true;
		number=PlayerPrefs.GetInt("levelConditions");
		
		// A Level above 1 means mission 1 is finished, so its tick is shown.
		if(PlayerPrefs.GetInt("Level")>1)
			MissionTick[0].SetActive(true);
	}
	
	void Update(){
		Screen.orientation=ScreenOrientation.LandscapeLeft;
					// Uses GetKey rather than GetKeyDown, so this fires on every frame that Escape
					// is held.
					if (Input.GetKey(KeyCode.Escape)) {
						btnHome();
					}
		if(isOk){
			if(bar.isDone){
				// Shows the bar full once loading is done. Otherwise its width is the progress
				// fraction, e.g. 0.45 shows the left 45 percent.
				filling.GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0,0,1,1);
			}else{
				filling.GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0,0,bar.progress,1);
			}
			
		}
		
	}
	
	public void btnHome()
	{
		Application.LoadLevel( "0_MainMenu" );
	}
	
	/// <summary>
	/// Switches between the two mission tabs. num 1 or 2 picks the panel and the pressed sprite,
	/// and the chosen button gets sorting order 3 so it draws above the other at 2.
	/// </summary>
	public void btnMainMission(int num)
	{
		foreach(GameObject mission in MainMissions)
		mission.SetActive(false);
		
		foreach(GameObject btn in MainMissionsButton)
		{
			btn.GetComponent<tk2dSprite>().SortingOrder=2;
		}
		
		if(num==1)
		{
			MainMissionsButton[0].GetComponent<tk2dSprite>().SetSprite(MainMissionsButton[0].GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("MainMissionPress"));
			MainMissionsButton[1].GetComponent<tk2dSprite>().SetSprite(MainMissionsButton[1].GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("SideMission"));
		}
		else
		{
			MainMissionsButton[0].GetComponent<tk2dSprite>().SetSprite(MainMissionsButton[0].GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("MainMission"));
			MainMissionsButton[1].GetComponent<tk2dSprite>().SetSprite(MainMissionsButton[1].GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("SideMissionPress"));
		}
		
		MainMissions[num-1].SetActive(true);
		MainMissionsButton[num-1].GetComponent<tk2dSprite>().SortingOrder=3;
	}
	
	public void btnMissions(int num)
	{
		foreach(GameObject mission in Missions)
			mission.GetComponent<MeshRenderer>().enabled=false;
		
		Missions[num-1].GetComponent<MeshRenderer>().enabled=true;
		// Shows the story sprite named S plus the mission number, e.g. S4 for mission 4.
		GameObject.Find("Story").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Story").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("S"+num));
		number=num;
		
		// Uses one of two tick rules. When SetTick is 1, missions up to and including Level can
		// show a tick; otherwise only missions below Level can. Earlier ticks are cleared first so
		// only the chosen one shows; selections past the limit clear all ten.
		if(PlayerPrefs.GetInt("SetTick")==1)
		{
			if(num<=PlayerPrefs.GetInt("Level")){
				
				for(int n=1;n<=PlayerPrefs.GetInt("Level");n++)
				{
					MissionTick[n-1].SetActive(false);
				}
				
				MissionTick[num-1].SetActive(true);
				
			}else{
				// Clears ten ticks, so MissionTick needs at least ten entries.
				for(int m=1;m<=10;m++)
				{
					if(num!=PlayerPrefs.GetInt("Level"))
						MissionTick[m-1].SetActive(false);
				}
			}
		}else{
			if(num<PlayerPrefs.GetInt("Level")){
				
				for(int n=1;n<PlayerPrefs.GetInt("Level");n++)
				{
					MissionTick[n-1].SetActive(false);
				}
				
				MissionTick[num-1].SetActive(true);
				
			}else{
				for(int m=1;m<=10;m++)
				{
					MissionTick[m-1].SetActive(false);
				}
			}
		}
	}
	
	public void btnPlay()
	{
		// Only missions at or below the unlocked Level can start; with Level 3, choosing mission 4
		// does nothing.
		if(btnPress==false && number<=PlayerPrefs.GetInt("Level"))
		{
			MainMissions[0].SetActive(false);
			MainMissions[1].SetActive(false);
			// Disables the Play and Back buttons so another tap can't start a second load.
			GameObject.Find("Play").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("Back").GetComponent<tk2dButton>().enabled=false;
			
			PlayerPrefs.SetInt("levelConditions",number);			
			loadingMenu.SetActive(true);
			
			bar=Application.LoadLevelAsync("2_GamePlay");
			// Lets Update start driving the progress bar.
			isOk=true;
			
			// Shows the interstitial one second after loading starts, through Invoke by method
			// name.
			Invoke("callAdMob",1);
		}
	}
	
	void callAdMob()
	{
		TsAdsManager.ShowAdmobInterstitial();
	}
	
}
