// Stand-in for the Appodeal ads SDK: an ad service that can't be had here. Every type initialized
// counts as loaded at once, a show calls the listener's callbacks as a watched ad would and prints
// one line, and what was asked of it stays in public fields.
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int SKIPPABLE_VIDEO = 2;
		public const int BANNER = 4;
		public const int BANNER_TOP = 8;
		public const int REWARDED_VIDEO = 16;
		public const int BANNER_BOTTOM = 32;

		// What a rewarded video pays, as the ad dashboard would set it.
		public static int rewardAmount = 1;
		public static string rewardName = "video";

		public static int initializedTypes;
		public static int confirmedTypes;
		public static bool locationPermissionCheckDisabled;
		public static List<string> disabledNetworks = new List<string>();
		public static List<int> shownTypes = new List<int>();
		public static bool bannerShown;
		public static bool bannerAtTop;

		static IInterstitialAdListener interstitialListener;
		static IRewardedVideoAdListener rewardedVideoListener;

		public static void setInterstitialCallbacks(IInterstitialAdListener listener){
			interstitialListener = listener;
		}

		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener){
			rewardedVideoListener = listener;
		}

		public static void disableNetwork(string network){
			disabledNetworks.Add(network);
		}

		public static void disableLocationPermissionCheck(){
			locationPermissionCheckDisabled = true;
		}

		public static void confirm(int adTypes){
			confirmedTypes |= adTypes;
		}

		public static void initialize(string appKey, int adTypes){
			initializedTypes = adTypes;
		}

		public static bool isLoaded(int adType){
			return (initializedTypes & adType) == adType;
		}

		public static bool show(int adType){
			shownTypes.Add(adType);
			switch(adType){
				case INTERSTITIAL:
					Console.WriteLine("Appodeal: interstitial shown");
					interstitialListener.onInterstitialShown();
					interstitialListener.onInterstitialClosed();
					break;
				case REWARDED_VIDEO:
					Console.WriteLine("Appodeal: rewarded video shown");
					rewardedVideoListener.onRewardedVideoShown();
					rewardedVideoListener.onRewardedVideoFinished(rewardAmount, rewardName);
					rewardedVideoListener.onRewardedVideoClosed();
					break;
				case SKIPPABLE_VIDEO:
					Console.WriteLine("Appodeal: skippable video shown");
					break;
				default:
					bannerShown = true;
					bannerAtTop = adType == BANNER_TOP;
					Console.WriteLine(bannerAtTop ? "Appodeal: banner shown at the top" : "Appodeal: banner shown at the bottom");
					break;
			}
			return true;
		}

		public static void hide(int adType){
			bannerShown = false;
			Console.WriteLine("Appodeal: banner hidden");
		}
	}
}
