/*
 * Shows a splash image for three seconds while asking a server for an ad, then either shows the ad
 * or loads StartMenu. adLoadStatus drives the flow: 0 idle, 1 request sent, 2 ad accepted, 3 image
 * downloading, 4 image ready, 5 nothing to show. FixedUpdate advances the states, and OnGUI reads
 * the state and the elapsed times to choose what to draw and when to leave. An ad is shown only
 * when its value differs from the one stored in PlayerPrefs under its key.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class JalderenAdsUtil : MonoBehaviour {

	bool tokenSent;
	WWW wwwAds;
	WWW wwwImg;
	string shockAdKey;
	string shockAdValue;
	string shockAdImgPath;
	string shockAdLink;
	string gameName;
	float loadStartTime;
	float imgLoadStartTime;
	float mainStartTime;
	int  adLoadStatus;
	Texture2D adImage;
	public Texture2D jalderenSplashImage;
	public Texture2D gameBackImage;
	public Texture2D adsOverlayBackImage;
	public GUISkin gSkin;
		private bool startSceneLoading;
	GameGlobals gameGlobals;
	void Start () {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		tokenSent=false;
		wwwAds=null;
		wwwImg=null;
		loadStartTime=-1.0f;
		mainStartTime=-1.0f;
		startSceneLoading=false;
		adLoadStatus=0;
	
	}

	void FixedUpdate () {
		// -1 marks "not yet set", so the first FixedUpdate stamps both clocks with the current
		// time.
		if(loadStartTime==-1.0f){
		  loadStartTime=Time.time;
		}
		if(mainStartTime==-1.0f){
		  mainStartTime=Time.time;
		}
		
		// The image steps run before the response is parsed, so an image request starts on the
		// fixed step after status 2 is set.
		loadAdImage();
		waitAdImageLoad();
		
		if(!tokenSent ){
			adLoadStatus=1;
			string ticks = ""+System.DateTime.UtcNow.Ticks;
			wwwAds = new WWW("http://www.jalderen.example/ios/ads.jsp?profile="+gameGlobals.gameName1+"&curmilli="+ticks);
			tokenSent=true;
			// Restarting this clock here makes OnGUI's three-second wait for the response count
			// from the moment of the request.
			loadStartTime=Time.time;		
		}
		
		if(adLoadStatus == 1 && wwwAds!=null && wwwAds.isDone){
			// The response is pipe-separated as status, key, value, image path and link.
			string [] stringArray = wwwAds.data.Split(char.Parse("|"));
			if(stringArray==null){
				return;
			}
			
			// With fewer than five fields the status stays 1, so OnGUI leaves once the
			// three-second wait runs out.
			if(stringArray.Length<5){
			  Debug.Log("stringArray.Length");
	  	      Debug.Log(stringArray.Length);
			  return;
			}
			if(stringArray[0].Equals("ok")){
				shockAdKey=stringArray[1];		
				shockAdValue=stringArray[2];
		      	shockAdImgPath=stringArray[3];
	            shockAdLink=stringArray[4];
				adLoadStatus=2;
				
				// The default "0" means a key seen for the first time counts as changed unless its
				// value is "0".
				string curAdValue = PlayerPrefs.GetString(shockAdKey,"0");
				if(curAdValue != shockAdValue){
				  // The new value is stored before its image loads, so the next run with the same
				  // value skips the ad.
				  PlayerPrefs.SetString(shockAdKey,shockAdValue);
				  wwwAds=null;
			  	}else{
					adLoadStatus=5; //no changes don't load anything
					wwwAds=null;
								
				}
			}else{
				adLoadStatus=5; //server not satisfactory don't load anything
				wwwAds=null;
			}
		
		
		}
	
	}
	
	
	void loadAdImage(){
	 	if(adLoadStatus == 2 ){
    		wwwImg = new WWW(shockAdImgPath);
    		adLoadStatus=3;
		} 
	}
	
	void waitAdImageLoad(){
		if(adLoadStatus == 3 && wwwImg!=null && wwwImg.isDone){
		 	adImage = wwwImg.texture;
		    adLoadStatus=4;
		}
		
	}

	void OnGUI() {

		
		if(gSkin)GUI.skin=gSkin;	
		else Debug.Log("StartMenuGUI: GUI Skin object missing!");

		// Once StartMenu has been requested, only the background and overlay are drawn while the
		// level loads.
		if(startSceneLoading){
					GUI.DrawTexture(new Rect(0, 0, gameBackImage.width, gameBackImage.height), gameBackImage);
				GUI.DrawTexture(new Rect(0, 0, adsOverlayBackImage.width, adsOverlayBackImage.height), adsOverlayBackImage);
		  
		}
		else if(mainStartTime==-1.0f  || (Time.time-mainStartTime) < 3.0f){
		  GUI.DrawTexture(new Rect(0, 0, jalderenSplashImage.width, jalderenSplashImage.height), jalderenSplashImage);
		}else{
			GUI.DrawTexture(new Rect(0, 0, jalderenSplashImage.width, jalderenSplashImage.height), jalderenSplashImage);
			// The scene leaves on status 5, or when the response is still missing three seconds
			// after the request. States 2 to 4 keep the ad screen.
			if(adLoadStatus==5 ||(adLoadStatus==1 && (Time.time-loadStartTime)>3.0f)){
				Application.LoadLevel("StartMenu");
				startSceneLoading=true;
			}else{
				GUI.DrawTexture(new Rect(0, 0, gameBackImage.width, gameBackImage.height), gameBackImage);
				GUI.DrawTexture(new Rect(0, 0, adsOverlayBackImage.width, adsOverlayBackImage.height), adsOverlayBackImage);
				if(adLoadStatus==3){ //ad image loading..
					GUI.Label(new Rect(205, 150,100,50) ,"LOADING ...");
				}
				if(adLoadStatus==4){ //image loaded
					 // The ad image is centred on the point (240, 135).
					 GUI.DrawTexture(new Rect(240-(adImage.width/2), 135-(adImage.height/2), adImage.width, adImage.height ),adImage);
					 for (var i = 0; i < Input.touchCount; ++i) {
				       Touch touch = Input.GetTouch(i);
				 
				       if (touch.phase == TouchPhase.Ended) {
				          // Touch y counts up from the bottom, so a tap ending in the lowest 50
				          // pixels does not open the link.
				          if(touch.position.y>50){ //go to the adlink url
							  Application.OpenURL(shockAdLink);
						  }
				       }
			    	}
					
					
				}
				
				// The close button shows once the image is ready, or 12 seconds after start, so a
				// slow download can still be dismissed.
				if(adLoadStatus == 4 || (Time.time-mainStartTime)>12)
				{
					if(GUI.Button(new Rect(143, 275,194,34),string.Empty, gSkin.GetStyle("adsclose"))){
					      Application.LoadLevel("StartMenu");
					}
				}
				
			     
				
			}
		}
		
  	}
}
