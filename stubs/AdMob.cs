// Stand-in for the AdMob plugin: it serves no ads, and each call prints what it did.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE;

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner {
	public void Show(){ Debug.Log("banner shown"); }
	public void Hide(){ Debug.Log("banner hidden"); }
	public void Refresh(){ Debug.Log("banner refreshed"); }
}

public class AndroidAdMobController {
	public static AndroidAdMobController instance = new AndroidAdMobController();
	Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public void Init(string id){ Debug.Log("banner unit " + id); }
	public void AddKeyword(string keyword){ Debug.Log("keyword " + keyword); }
	public void SetInterstisialsUnitID(string id){ Debug.Log("interstitial unit " + id); }
	public void addEventListener(string name, Action handler){ listeners[name] = handler; }

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size){
		Debug.Log("banner created at " + anchor + ", " + size);
		return new GoogleMobileAdBanner();
	}

	/// <summary>
	/// The loaded handler runs at once inside this call, whereas the plugin raises it later, when
	/// the ad network answers.
	/// </summary>
	public void LoadInterstitialAd(){ Debug.Log("interstitial loaded"); listeners["on_interstitial_ad_loaded"](); }
	public void ShowInterstitialAd(){ Debug.Log("interstitial shown"); listeners["on_interstitial_ad_opened"](); }
	public void StartInterstitialAd(){ LoadInterstitialAd(); ShowInterstitialAd(); }
}
