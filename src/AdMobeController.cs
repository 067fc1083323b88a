/*
 * Keeps one ad object alive across scene loads that shows a bottom banner and manages a single
 * interstitial. Start requests the banner and creates the interstitial, which starts loading at
 * once. Other scripts call the static ShowInterstitial; if no ad is ready, it starts a load and
 * sets a flag so the AdLoaded handler shows the ad when it arrives.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobeController : MonoBehaviour {

	/// <summary>
	/// Set in Awake, and ShowInterstitial reads it, so calls before that Awake would fail.
	/// </summary>
	static AdMobeController inst;

	[SerializeField]
	string idBaner;

	[SerializeField]
	string idInterstitial;
	BannerView bannerView;
	InterstitialAd interstitial;

	bool showInterstitialAfterLoad;
	bool isInterstitialLoading;

	void Awake()
	{
	    // A copy that comes with a reloaded scene destroys itself, so only one set of ads exists.
	    if(inst!=null && inst!=this)
	    {
	        Destroy(gameObject);
	        return;
	    }

	    DontDestroyOnLoad(gameObject);
	    inst=this;
	}

	// Use this for initialization
	void Start () {
		RequestBanner();
		InitInterstitial();
	}

	#region Banner

	private void RequestBanner()
	{
	    this.bannerView = new BannerView(idBaner, AdSize.SmartBanner, AdPosition.Bottom);
	    // Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();

	    // Register for ad events.
	    this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;

	    // Load a banner ad.
	    bannerView.LoadAd(request);
	}

	#endregion

	#region Interstitial

	private void InitInterstitial()
	{
	    interstitial = new InterstitialAd(idInterstitial);
	    // Register for ad events.
	    interstitial.AdLoaded += HandleInterstitialAdLoaded;

	    LoadInterstitial();
	}

	private void LoadInterstitial()
	{
	    AdRequest request = new AdRequest.Builder().Build();

	    interstitial.LoadAd(request);
	    isInterstitialLoading=true;
	}

	private void InterstitialShow()
	{
	    if (interstitial.IsLoaded())
	    {
	        interstitial.Show();
	        // A new load follows each shown ad so that the next call finds one ready.
	        LoadInterstitial();
	    }else {
            LoadInterstitial();
            showInterstitialAfterLoad = true;
        }
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	    print("Interstitial Failed to load: " + args.Message);
	    
	}
	public void HandleInterstitialAdLoaded(object sender, System.EventArgs args)
	{
	    isInterstitialLoading = false;
	    if (showInterstitialAfterLoad)
	    {
	        InterstitialShow();
	    }
	    // Cleared after the nested show, so the load that show starts will not open another ad by
	    // itself.
	    showInterstitialAfterLoad = false;
	}

	public static void ShowInterstitial()
	{
		inst.InterstitialShow();
	}

	#endregion

}
