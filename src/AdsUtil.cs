/*
 * Wraps the Prime31 AdMobAndroid plugin to show and hide a top-left banner and to load and show
 * interstitials. The request and display methods start coroutines that wait before calling the
 * plugin, so their effects arrive after a delay.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using Prime31;

public class AdsUtil : MonoBehaviour {
	private GameGlobals gameGlobals;
	
	public string log = string.Empty;

	// Use this for initialization
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
	}
	
	
   public void hideAds() {
		AdMobAndroid.hideBanner( true );
  }
  
  public void showAds() {
        AdMobAndroid.createBanner( "YOUR_BANNER_AD_UNIT_ID", AdMobAndroidAd.phone320x50, AdMobAdPlacement.TopLeft );
    }
  
   
   
   
   /// <summary>
   /// Returns at once; the coroutine below sends the request after 3 seconds, so the ad is not yet
   /// loading when this returns.
   /// </summary>
   public void requestInterstital() {
		StartCoroutine(requestInterstitalAsync());
      
        
    }
    
       public void requestInterstitalInstant() {
		AdMobAndroid.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID");
      }
    
 IEnumerator requestInterstitalAsync() {
 		yield return new WaitForSeconds(3.0f);
		AdMobAndroid.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID");
		
	}
    
    /// <summary>
    /// Readiness comes straight from the plugin on each call; nothing is cached here.
    /// </summary>
    public bool isInterstitalReady() {
    	Debug.Log("AdMobAndroid.isInterstitalReady()" + AdMobAndroid.isInterstitalReady());
        return AdMobAndroid.isInterstitalReady();
    }
    
    
    public void displayInterstital() {
	  StartCoroutine(displayInterstitalAsync());
      
    }
    public void displayInterstitalInstant() {
	  StartCoroutine(displayInterstitalAsync());
      
    }
    
    /// <summary>
    /// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the interstitial is not
    /// shown.
    /// </summary>
    IEnumerator displayInterstitalAsync() {
    
    	yield return new WaitForSeconds(1.5f);
    	Debug.Log("displayInterstital");
        AdMobAndroid.displayInterstital();
    }
}
