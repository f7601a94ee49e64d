/*
 * Sets up and shows ads from AdMob, Unity Ads and Chartboost, and opens store pages. The first
 * Start copies Inspector values into static fields and sets a static flag. After that, the static
 * show, hide and store methods can be called from any scene, but they depend on that first Start
 * having run. Ad requests depend on the stored genre, and a Unity ad falls back to the AdMob
 * interstitial when none is ready.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour {
	//Inspector fill
	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public AMPosition BannerPosition;
	[Space(20)]
	public string GooglePackage = string.Empty;
	[Space(20)]
	public AccountName GameAccount;
	[Space(20)]
	public GameType GameGenre;
	
	[Header("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;
	
	public bool IOSBannerTest = false;
	/// <summary>
	/// Static copies of the Inspector settings, filled once by Start, let later scenes use them
	/// without this component.
	/// </summary>
	private static string AMBannerLoc = null;
	private static string AMInterstitialLoc;
	private static string AndroidUnityIDLoc;
	private static string IOSUnityIDLoc;
	private static string AppleUrlLoc;
	private static string BannerPosLoc;
	private static string GooglePackageLoc;
	private static string AccountNameLoc;
	private static string GameGenreLoc;
	private static bool BannerTestLoc;
	/// <summary>
	/// Set by the first Start; any later instance skips all setup.
	/// </summary>
	public static bool FirstTimeFlag = false;
	public static BannerView banner;
	public static InterstitialAd interstitial;
    
	void Start () {
		if(!FirstTimeFlag){
			FirstTimeFlag = true;
			// Enums are stored as their names and compared later with string Equals.
			BannerPosLoc = BannerPosition.ToString();
			AccountNameLoc = GameAccount.ToString();
			GameGenreLoc = GameGenre.ToString();
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;
			InitializeAdmobBanner();
			InitializeAdmobInterstitial();			
			InitializeUnityAds();
			InitializeChartboost();
		}		
	}
	
  	private static void InitializeAdmobBanner(){
    	// Any position other than Top puts the banner at the bottom.
    	if(BannerPosLoc.Equals("Top")){
    		banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
        }else{
    		banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
        }		
    	// The banner is requested and shown straight away.
    	banner.LoadAd(createAdRequest());
       	banner.Show();
    }
    
    public static void InitializeAdmobInterstitial(){
   		// Destroys any earlier interstitial before creating and loading a new one, so Show uses
   		// the latest ad object.
   		if(interstitial!=null) interstitial.Destroy();
   		interstitial = new InterstitialAd(AMInterstitialLoc);
    	interstitial.LoadAd(createAdRequest());
	}
	
	public static void ShowAdmobInterstitial(){
    	interstitial.Show();
	}
    
	private static AdRequest createAdRequest(){
		// Game2D requests are tagged for child-directed treatment; Game3D and every other genre
		// get a plain request.
		if(GameGenreLoc.Equals("Game2D")){
			return new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
		}else if(GameGenreLoc.Equals("Game3D")){
			return new AdRequest.Builder().Build();
		}else{
			return new AdRequest.Builder().Build();
		}
	}
	
    public static void VisibleAdmob(){
    	banner.Show();
    }
    
    public static void HideAdmob(){
    	banner.Hide();
    }
    
    /// <summary>
    /// Initializes Unity Ads with the Android Unity ID, but only where the platform supports it.
    /// </summary>
    public void InitializeUnityAds(){
    	string key = null;
        key = AndroidUnityIDLoc;
		if (Advertisement.isSupported) {
        	Advertisement.Initialize(key);
        }
    }
    
    public static void ShowUnityAd(){
    	string placementID = null;
        placementID = AndroidUnityIDLoc;
        // Falls back to the AdMob interstitial when no Unity ad is ready.
        if (Advertisement.IsReady()) {
        	Advertisement.Show();
        }else{
        	ShowAdmobInterstitial();
        }
    }
    
    private void InitializeChartboost(){
	    // Caches a Chartboost interstitial at the default location so ShowChartboost can display
	    // it.
	    Chartboost.cacheInterstitial (CBLocation.Default);
    }
	
	public static void ShowChartboost(){
		Chartboost.showInterstitial (CBLocation.Default);	
	}

	public static void RateUs()
	{
		// The store page opens only while the game manager's exit-dialog flag is false.
		if(!GameManager.Instance.b_ExitDialogEnable)
		Application.OpenURL ("market://details?id="+GooglePackageLoc);
	}
	public static void LoadMoreFun()
	{
		if(!GameManager.Instance.b_ExitDialogEnable){

			// Opens a store publisher search chosen by the stored account name; a name with no
			// match opens nothing.
			if(AccountNameLoc.Equals("JalvaNex"))
				Application.OpenURL ("market://search?q=pub:JalvaNex");
			else if(AccountNameLoc.Equals("DorralorStudio"))
				Application.OpenURL ("market://search?q=pub:Dorralor Studio");
			else if(AccountNameLoc.Equals("BrameFen"))
				Application.OpenURL ("market://search?q=pub:BrameFen");
			else if(AccountNameLoc.Equals("TalriZa"))
				Application.OpenURL ("market://search?q=pub:TalriZa");
			else if(AccountNameLoc.Equals("BrataLio"))
				Application.OpenURL ("market://search?q=pub:Top 3D Gamers");
			else if(AccountNameLoc.Equals("SelvaLin"))
				Application.OpenURL ("market://search?q=pub:SelvaLin");
			else if(AccountNameLoc.Equals("RenbeBex"))
				Application.OpenURL ("market://search?q=pub:RenbeBex");
		}
	}
}
