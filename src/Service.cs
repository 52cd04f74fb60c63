/*
 * Keeps one ad-handling object alive across scenes. It sets up AdMob on Android, fetches an
 * integer ad level from a server, shows a top banner in selected scenes and shows interstitials on
 * request. The AdMob load and open events set and clear a readiness flag that ShowAd reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnionAssets.FLE;

public class Service : MonoBehaviour {

	string adID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	const string bannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    public static Service native;
    private GoogleMobileAdBanner banner;

    private bool IsInterstisialsAdReady = false;
    public int adLevel=0;
    public int[] bannerLevels;

    void Awake(){
    	// The first instance becomes native and persists across scene loads, and any later copy
    	// destroys itself.
    	if (native == null){
        	DontDestroyOnLoad(gameObject);
            native = this;
    	}else if (native != this){
        	Destroy(gameObject);
        }
    }

    void initAdmob(){
        AndroidAdMobController.instance.Init(bannerID);
        AndroidAdMobController.instance.AddKeyword("game");

        AndroidAdMobController.instance.SetInterstisialsUnitID(adID);

        AndroidAdMobController.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
        AndroidAdMobController.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);

        StartCoroutine("GetAdLevel");
    }

    void Start(){
    	initAdmob();
    }

    void OnLevelWasLoaded(){
        // Zero means no level was parsed yet, so the request is retried on each scene load until
        // it yields a non-zero value.
        if(adLevel== 0){
            StartCoroutine("GetAdLevel");
        }
    	if(banner != null){
    		banner.Hide();
    		banner.Refresh();
    	}
    	// With bannerLevels {1, 3}, loading scene 3 creates the banner if needed and shows it.
    	// Loading scene 2 leaves it hidden.
    	for(int i=0; i<bannerLevels.Length; i++){
    		if(Application.loadedLevel == bannerLevels[i]){
    			Debug.Log("banner");
    			if(banner == null){
    				CreateBanner();
    			}
            	banner.Show();
    		}
    	}
    }

    IEnumerator GetAdLevel(){
        WWWForm form = new WWWForm();
        form.AddField("market_id","googlePlay");
        form.AddField("game","tileMap");
        WWW www = new WWW("http://www.adserver.example/rpc/ads.php",form); 
        yield return www;

        if(www.error != null && www.error != string.Empty){
            Debug.Log(www.error);
        }else{
            // Non-numeric text makes TryParse store 0 (for example "abc" gives 0), which triggers
            // a retry.
            int.TryParse(www.text, out adLevel);
        }
    }

    void CreateBanner(){
    	this.banner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
    }

    public void loadAd(){
        AndroidAdMobController.instance.LoadInterstitialAd();
    }

    public void ShowAd(){
        // If no interstitial has loaded since the last one opened, StartInterstitialAd is called
        // instead.
        if (IsInterstisialsAdReady) {
            AndroidAdMobController.instance.ShowInterstitialAd();
        } else {
            AndroidAdMobController.instance.StartInterstitialAd();
        }
    }
    void OnInterstisialsLoaded() {
        IsInterstisialsAdReady = true;
    }

    void OnInterstisialsOpen() {
        IsInterstisialsAdReady = false;
    }
}
