/*
 * Runs the main menu. It unpauses time and audio, loads the interstitial on the first visit, and
 * handles Play, Rate and the quit dialog. btnExit sets btnPress, which blocks Play and Rate until
 * btnNo clears it.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	
	private bool btnPress;
	
	void Awake(){
		Time.timeScale=1;
	}
	void Start ()
	{
		AudioListener.pause=false;
		if (GameManager.Instance.first_time) {
			TsAdsManager.InitializeAdmobInterstitial();
		}
	}
	
	void Update(){
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		if (Input.GetKeyDown(KeyCode.Escape)) {
					btnExit();
		}
	}
	
	void btnPlay()
	{
		if(btnPress==false)
			Application.LoadLevel("1_Levels");
	}
	
	void btnRate()
	{
		if(btnPress==false)
			TsAdsManager.RateUs();
	}
	
	
	void btnExit()
	{
		// Grows the Dialog object to full scale with an elastic ease so it pops into view.
		iTween.ScaleTo(GameObject.Find("Dialog"),iTween.Hash("x",1.01f,"y",1f,"z",1f,"time",2f,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
		btnPress=true;
	}
	
	void btnYes(){
		Application.Quit();
	}
	
	void btnNo()
	{
		btnPress=false;
		// Hides the dialog by spinning it and shrinking it to zero scale.
		iTween.RotateTo(GameObject.Find("Dialog"),iTween.Hash("z",-1080f,"time",1f,"easeType",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("Dialog"),iTween.Hash("x",0f,"y",0f,"z",0f,"time",0.7f,"islocal",true,"easetype",iTween.EaseType.linear));
	}
}
