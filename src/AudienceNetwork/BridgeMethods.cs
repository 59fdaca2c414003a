/*
 * Shared types for the AudienceNetwork bridge: banner position and size enums, callback delegates,
 * a settings interface and a native ad kind enum. Each ad kind gets a public pair of delegates,
 * one with no arguments and one taking an error string. It also gets a matching internal pair that
 * adds a leading int uniqueId parameter.
 */
using System;
using UnityEngine;

namespace AudienceNetwork {
	public enum AdPosition
	{
		CUSTOM,
		TOP,
		BOTTOM
	}

	public enum AdSize
	{
		BANNER_HEIGHT_50,
		BANNER_HEIGHT_90,
		RECTANGLE_HEIGHT_250
	}

	// AdViewBridge Delegates
	public delegate void FBAdViewBridgeCallback ();

	public delegate void FBAdViewBridgeErrorCallback (string error);

	/// <summary>
	/// Same shape as the public callback above, plus the leading int uniqueId; the interstitial,
	/// native and rewarded-video internal delegates repeat this pattern.
	/// </summary>
	internal delegate void FBAdViewBridgeExternalCallback (int uniqueId);

	internal delegate void FBAdViewBridgeErrorExternalCallback (int uniqueId, string error);

	// InterstitialAdBridge Delegates
	public delegate void FBInterstitialAdBridgeCallback ();

	public delegate void FBInterstitialAdBridgeErrorCallback (string error);

	internal delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);

	internal delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, string error);

	// NativeAdBridge Delegates
	public delegate void FBNativeAdBridgeCallback ();

	public delegate void FBNativeAdBridgeErrorCallback (string error);

	internal delegate void FBNativeAdBridgeExternalCallback (int uniqueId);

	internal delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, string error);
	
	// RewardedVideoAdBridge Delegates
	public delegate void FBRewardedVideoAdBridgeCallback();
	
	internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
	
	public delegate void FBRewardedVideoAdBridgeErrorCallback (String error);
	
	internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, String error);

	/// <summary>
	/// Internal settings contract with three setters, taking a device ID, a URL prefix and a
	/// child-directed flag, and a getter that returns the bidder token as a string.
	/// </summary>
	internal interface IAdSettingsBridge
	{
		void addTestDevice (string deviceID);

		void setUrlPrefix (string urlPrefix);

		void setIsChildDirected (bool childDirected);

		string getBidderToken ();
	}

	internal enum NativeAdType
	{
		NativeAd,
		NativeBannerAd
	}
}
