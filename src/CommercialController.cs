/*
 * This is a singleton wrapper around the Appodeal ad SDK. Awake calls InitInstance, and the
 * AfterInitInstance override then calls Initialize, which registers this object as the
 * interstitial and rewarded-video listener and starts the SDK. Every show path first requires the
 * internet verifier to report NetVerified and the matching ad type to be loaded; otherwise it
 * returns silently. A rewarded show stores either a one-shot callback or a token request. The SDK
 * callbacks onRewardedVideoShown, Finished and Closed then update the in-progress flag and settle
 * that callback or token.
 */
using UnityEngine;

using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class CommercialController : Singleton< CommercialController >, IInterstitialAdListener, IRewardedVideoAdListener
{
	#region Private Data

	/// <summary>
	/// This is passed to Appodeal.initialize as the application key.
	/// </summary>
	private     const   string                  AppKey                          = "YOUR_APPODEAL_APP_KEY";

    /// <summary>
    /// Only onRewardedVideoFinished writes this, and it only ever sets it to true.
    /// </summary>
    public              bool				    videoToken                      = false;

    /// <summary>
    /// Records whether the pending rewarded show asked for a token; onRewardedVideoFinished reads
    /// it and then clears it.
    /// </summary>
    private             bool				    mVideoTokenRquest               = false;
    /// <summary>
    /// True from onRewardedVideoShown until onRewardedVideoFinished or onRewardedVideoClosed.
    /// </summary>
    private             bool				  mVideoAdvertisementInProgress   = false;

	/// <summary>
	/// One-shot callback for the current rewarded show; it is invoked with true on finish and then
	/// nulled.
	/// </summary>
	private				System.Action< bool >	mVideoWatchedCallback			= null;
	/// <summary>
	/// Keeps the verifier's GameObject, which DontDestroyOnLoad carries across scene loads.
	/// </summary>
	private				GameObject				mInternetReachabilityGameObject	= null;
	private				InternetReachabilityVerifier
													mInternetReachability;

	#endregion


	#region Properties
	/// <summary>
	/// Stored in PlayerPrefs, so the count survives restarts and reads 0 when nothing has been
	/// saved.
	/// </summary>
	public int lifetimeInterstitialsShows
	{
		get {
			return PlayerPrefs.GetInt("LifetimeInterstitials", 0);
		}
		set {
			PlayerPrefs.SetInt("LifetimeInterstitials", value);
		}
	}

	private				InternetReachabilityVerifier	internetReachability
														{
															get
															{
																// Recreates the verifier if it was never made or its
																// object was destroyed; Unity's overloaded == treats
																// destroyed objects as null, so the first test
																// short-circuits.
																if( mInternetReachability == null || mInternetReachability.gameObject == null )
																{
																	mInternetReachabilityGameObject		= CreateInternetReachabilityVerifier( out mInternetReachability );
																}

																return mInternetReachability;
															}
														}

	public				bool							isInternetConnectionValid 
														{
															get
															{
																// Only NetVerified counts as connected; any other
																// status makes every show method return without
																// showing.
																return internetReachability.status == InternetReachabilityVerifier.Status.NetVerified;
															}
														}
	
	public				bool							isVideoAdvertisementInProgress
														{
															get
															{
																return mVideoAdvertisementInProgress;
															}
														} 
	public				bool							isRewardedVideoAdvertisementLoaded 	
														{
															get
															{
																return Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);
															}
														}
	public				bool							isInterstitialAdvertisementLoaded 	
														{
															get
															{
																return Appodeal.isLoaded(Appodeal.INTERSTITIAL);
															}
														}
	public				bool							isSkippableVideoAdvertisementLoaded	
														{
															get
															{
																return Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO);
															}
														}
	public				bool							isBannerAdvertisementLoaded 		
														{
															get
															{
																return Appodeal.isLoaded(Appodeal.BANNER);
															}
														}
	#endregion

	#region Main

	public override void AfterInitInstance()
	{
		Initialize();
	}

	void Awake()
	{
		InitInstance();
	}

	public void Initialize()
	{
        Appodeal.setInterstitialCallbacks(this);
        Appodeal.setRewardedVideoCallbacks(this);

        
        // These networks are disabled before initialize, so the setting is in place when the SDK
        // starts.
        Appodeal.disableNetwork("mailru");
        Appodeal.disableNetwork("yandex");
        Appodeal.disableNetwork("amazon_ads");
        Appodeal.disableNetwork("flurry");
        Appodeal.disableNetwork("tapjoy");
        

        Appodeal.disableLocationPermissionCheck();
        // Skippable video is confirmed before initialize, which includes SKIPPABLE_VIDEO in its
        // flag mask.
        Appodeal.confirm(Appodeal.SKIPPABLE_VIDEO);

        // The four ad types are OR-ed together into one bit-flag mask.
        Appodeal.initialize(AppKey, Appodeal.BANNER | Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO | Appodeal.REWARDED_VIDEO);
    }

	public	void		RequestAdvertisements()		
	{
		
	}

	/// <summary>
	/// Returns with nothing stored when offline or no rewarded video is loaded; otherwise it drops
	/// any earlier callback and records iCreateToken so that finishing sets videoToken.
	/// </summary>
	public	void		ShowRewardedVideoAdvertisement(bool iCreateToken = false)		
	{
		if( !isInternetConnectionValid )
		{
			return;
		}

		if( !isRewardedVideoAdvertisementLoaded )
		{
			return;
		}

		mVideoWatchedCallback	= null;
        mVideoTokenRquest = iCreateToken;
        Appodeal.show(Appodeal.REWARDED_VIDEO);
	}

	/// <summary>
	/// On the early returns the callback is never invoked; otherwise it is called with true in
	/// onRewardedVideoFinished, and mVideoTokenRquest keeps its previous value.
	/// </summary>
	public	void		ShowRewardedVideoAdvertisement( Action< bool > iVideoWatchedCallback )		
	{
		if( !isInternetConnectionValid )
		{
			return;
		}

		if( !isRewardedVideoAdvertisementLoaded )
		{
			return;
		}

		mVideoWatchedCallback	= iVideoWatchedCallback;
        Appodeal.show(Appodeal.REWARDED_VIDEO);
	}

    /// <summary>
    /// The loaded check uses plain BANNER, while the show picks BANNER_TOP or BANNER_BOTTOM from
    /// iDisplayAtTop.
    /// </summary>
    public	void		ShowBannerAdvertisement(bool iDisplayAtTop = true)
    {
		if( !isInternetConnectionValid )
		{
			return;
		}

		if( !isBannerAdvertisementLoaded )
		{
			return;
		}

        Appodeal.show(iDisplayAtTop ? Appodeal.BANNER_TOP : Appodeal.BANNER_BOTTOM);
    }

    public	void		HideBannerAdvertisement()
    {
        Appodeal.hide(Appodeal.BANNER);
    }

	/// <summary>
	/// Prefers an interstitial, falls back to skippable video only when no interstitial is loaded,
	/// and does nothing if neither is loaded.
	/// </summary>
	public	void		ShowInterstitialOrSkippableAdvertisement()
	{
		if( !isInternetConnectionValid )
		{
			return;
		}

		if( isInterstitialAdvertisementLoaded )
		{
			ShowInterstitialAdvertisement();
		}
		else if( isSkippableVideoAdvertisementLoaded )
		{
			ShowSkippableVideoAdvertisement();
		}
	}

    

    #endregion

    #region IInterstitialAdListener
    public void onInterstitialLoaded()
    {

    }

    public void onInterstitialFailedToLoad()
    {
        // Load failure is the only interstitial event that has any effect.
        Debug.LogError("Appodeal InterstitialAd loading failed.");
    }

    public void onInterstitialShown()
    {
        
    }

    public void onInterstitialClosed()
    {
        
    }

    public void onInterstitialClicked()
    {
        
    }

    /// <summary>
    /// Delegate of InternetReachabilityVerifier
    /// </summary>
    void	OutInternetReachabilityStatusChanged( InternetReachabilityVerifier.Status iNewStatus )
	{
	}

    #region IRewardedVideoAdListener
    public void onRewardedVideoLoaded()
    {
        
    }

    public void onRewardedVideoFailedToLoad()
    {
        
    }

    public void onRewardedVideoShown()
    {
        // Makes isVideoAdvertisementInProgress report true while the video plays.
        mVideoAdvertisementInProgress = true;
    }

    public void onRewardedVideoFinished(int amount, string name)
    {

        mVideoAdvertisementInProgress = false;
        // The callback fires at most once per show because it is nulled straight after; the token
        // is set only when the show requested it, and the request flag then resets.
        if (mVideoWatchedCallback != null)
        {
            mVideoWatchedCallback( true );
            mVideoWatchedCallback	= null;
        }
        if (mVideoTokenRquest) videoToken = true;
        mVideoTokenRquest = false;
    }

    public void onRewardedVideoClosed()
    {
        // Closing clears the progress flag but neither calls the callback nor sets the token.
        mVideoAdvertisementInProgress = false;
    }
    #endregion

    #endregion

    #region Commercial Actions Imlp
    /// <summary>
    /// Repeats the connection and loaded checks, so it is safe to call directly as well as through
    /// ShowInterstitialOrSkippableAdvertisement.
    /// </summary>
    public void		ShowInterstitialAdvertisement()
	{
		if( !isInternetConnectionValid )
		{
			return;
		}

		if( !isInterstitialAdvertisementLoaded )
		{
			return;
		}
        Appodeal.show(Appodeal.INTERSTITIAL);
	}
    
	void		ShowSkippableVideoAdvertisement()
	{
		if( !isInternetConnectionValid )
		{
			return;
		}

		if( !isSkippableVideoAdvertisementLoaded )
		{
			return;
		}
        Appodeal.show(Appodeal.SKIPPABLE_VIDEO);
    }
	#endregion

	#region InternetReachabilityVerifier Implementation
	/// <summary>
	/// Creates the internetverifier object.
	/// </summary>
	/// <returns>The internetverifier object.</returns>
	GameObject	CreateInternetReachabilityVerifier( out InternetReachabilityVerifier outInternetReachabilityVerifier )
	{
		GameObject	local_returned_value		= new GameObject( "Fyber Internet Reachability Verifier" );

		// Persisting the object across scenes stops the internetReachability property from
		// recreating it after a scene change.
		DontDestroyOnLoad( local_returned_value );

		outInternetReachabilityVerifier				= local_returned_value.AddComponent< InternetReachabilityVerifier >();
		// Subscribes the status handler; the out parameter returns the component while the return
		// value hands back its GameObject.
		outInternetReachabilityVerifier.statusChangedDelegate		+= OutInternetReachabilityStatusChanged;
		
		return local_returned_value;
	}
	#endregion
}
