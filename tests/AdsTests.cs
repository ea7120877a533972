using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;

public class AdsTests : HostedTest
{
	[Fact]
	public void StartInitializesTheAdsWithoutTheDisabledNetworks()
	{
		Appodeal.disabledNetworks.Clear();
		Appodeal.initializedTypes = 0;
		CommercialController ads = StartAds();
		Assert.Same(ads, Singleton<CommercialController>.Instance);
		Assert.Equal(new[] { "mailru", "yandex", "amazon_ads", "flurry", "tapjoy" }, Appodeal.disabledNetworks);
		Assert.Equal(Appodeal.BANNER | Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO | Appodeal.REWARDED_VIDEO, Appodeal.initializedTypes);
	}

	[Fact]
	public void AWatchedVideoCallsBackOnceOrSetsTheToken()
	{
		CommercialController ads = StartAds();
		int calls = 0;
		bool watched = false;
		ads.ShowRewardedVideoAdvertisement(ok => { calls++; watched = ok; });
		Assert.Equal(1, calls);
		Assert.True(watched);
		Assert.False(ads.videoToken);

		ads.ShowRewardedVideoAdvertisement(true);
		Assert.Equal(1, calls);
		Assert.True(ads.videoToken);
		Assert.False(ads.isVideoAdvertisementInProgress);
	}

	[Fact]
	public void AnInterstitialIsShownElseASkippableVideo()
	{
		CommercialController ads = StartAds();
		ads.ShowInterstitialOrSkippableAdvertisement();
		Assert.Equal(Appodeal.INTERSTITIAL, Appodeal.shownTypes.Last());

		Appodeal.initializedTypes = Appodeal.SKIPPABLE_VIDEO;
		ads.ShowInterstitialOrSkippableAdvertisement();
		Assert.Equal(Appodeal.SKIPPABLE_VIDEO, Appodeal.shownTypes.Last());
	}

	[Fact]
	public void TheBannerIsShownAtTheTopAndHidden()
	{
		CommercialController ads = StartAds();
		ads.ShowBannerAdvertisement();
		Assert.True(Appodeal.bannerShown && Appodeal.bannerAtTop);
		ads.HideBannerAdvertisement();
		Assert.False(Appodeal.bannerShown);
	}

	[Fact]
	public void TheNetworkCheckRemakesItsVerifierOnlyOnceDestroyed()
	{
		CommercialController ads = StartAds();
		Assert.True(ads.isInternetConnectionValid);
		GameObject verifier = GameObject.Find("Fyber Internet Reachability Verifier");
		Assert.True(ads.isInternetConnectionValid);
		Assert.Same(verifier, GameObject.Find("Fyber Internet Reachability Verifier"));

		Object.Destroy(verifier);
		Assert.True(ads.isInternetConnectionValid);
		GameObject remade = GameObject.Find("Fyber Internet Reachability Verifier");
		Assert.NotNull(remade);
		Assert.NotSame(verifier, remade);
	}
}
