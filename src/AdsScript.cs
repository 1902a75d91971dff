/*
 * Sets up the Unity Ads and AdMob SDKs in Awake and exposes static helpers that other scripts use
 * to show a bottom banner, interstitials and rewarded video. Awake reads the saved "RemoveAds"
 * flag first. Only when ads are not removed does it create and load the banner and the
 * interstitial, so the interstitial field is only assigned on that path. Every static show helper
 * checks IsAdRemoved before touching the interstitial, so they do nothing once ads are removed.
 * Awake has to run before any helper is called, because the SDK objects are created there.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdsScript : MonoBehaviour {
	public static AdsScript instance = null;

	public static bool IsAdRemoved;

	static string Large1;
	static string Small;
	static string Intert;
	static string UnityAd;
	static string HeyzapAd;

	public string Large1Ads;
	public string SmallAds;
	public string IntertAds;
	public string Unity_Ads;
	public string Heyzap_Ad;

	public bool IsSplashShow;
	public bool isloading;
	public int level;
    static BannerView bannerView;
    public static InterstitialAd interstitial;
	public static RewardBasedVideoAd rewardBasedVideo;

	public Sprite[] uiSpritsins;
	public GameObject UiSpanerins;
	public static Sprite[] uiSprits;
	public static GameObject UiSpaner;
	public static Canvas uiParent;

	static int RewardType = 0;


	#region Ads
	void Awake()
	{
        RewardType = 0;
        UiSpaner = UiSpanerins;										
		uiSprits = uiSpritsins;
        Advertisement.Initialize("YOUR_UNITY_GAME_ID");
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
        Time.timeScale = 1;

        // Only a stored 1 sets the flag. Any other value leaves the static flag as it was, since
        // it is never set back to false here.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            IsAdRemoved = true;
        }
        // The rewarded video is one shared instance, kept whether or not ads are removed.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // When ads are removed, no banner is requested and the interstitial stays unassigned.
        if (!IsAdRemoved)
        {
            RequestBanner();
            interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
            RequestInterstitial();
        }
    }

	// Use this for initialization

	void Start ()
	{
		showTopRightBanner();
    }

	// Update is called once per frame
	void Update () {

	}

	public static bool interstitialLoad()
	{
		// The && stops early when ads are removed, so IsLoaded is never called on an interstitial
		// that was not created.
		return !IsAdRemoved && interstitial.IsLoaded();
	}
	// Admob interstitial


	public static bool RewardBasedVideoLoad()
	{
		return rewardBasedVideo.IsLoaded();
	}

	public static void RequestRewardBasedVideo()
	{
		string ad_id = "YOUR_ADMOB_REWARDED_ID";
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, ad_id);
	}

	 void HandleRewardBasedVideoRewarded(object sender, Reward e)
    {
     
    }

	public bool RewardedLoaded()
	{
		return rewardBasedVideo.IsLoaded();

	}

    /// <summary>
    /// Each call destroys the previous banner, creates a new standard-size banner at the bottom and
    /// starts loading it.
    /// </summary>
    public static void RequestBanner(){
        
		string ad_id = "YOUR_ADMOB_BANNER_ID";
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(ad_id, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
  
    }
    public static void RequestInterstitial()
    {
		AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

	public void AdmobInter()
	{
		if(!IsAdRemoved)
		{
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
				// A new request starts right after showing, so a later call can find the next
				// interstitial already loaded.
				RequestInterstitial();
			}
		}
	}

	public static void ShowAdmob()
	{
		if(!IsAdRemoved)
		{
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
				RequestInterstitial();
			}
			else
			{
				RequestInterstitial();
			}
		}
	}

	public static void ShowAdOnLevelCompleteOrPause()
	{
		if(!IsAdRemoved)
		{
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
				RequestInterstitial();
			}
			else if(Advertisement.IsReady())
			{
                Advertisement.Show();
			}
		}
	}

	public static void ShowAdOnLevelFail()
	{
		if(!IsAdRemoved)
		{
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
				RequestInterstitial();
			}
			else if(Advertisement.IsReady())
			{
				Advertisement.Show();
			}
		}
	}

    /// <summary>
    /// Showing and hiding only act once a banner exists, so they do nothing when ads were removed
    /// before any banner was made.
    /// </summary>
    public static void showTopRightBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }

    public static void RemoveTopBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
	#endregion
}
