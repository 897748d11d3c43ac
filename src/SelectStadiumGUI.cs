/*
 * Lets the player pick a small, medium or big field. The choice is stored as gFieldType and
 * gCarCount in GameGlobals, and the matching stadium image and a frame around its button are
 * drawn. The full version offers all three fields, the other version only the medium one. An
 * interstitial is requested on start and shown once, no sooner than ten seconds in. Next goes to
 * briefing and Menu goes back to StartMenu.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SelectStadiumGUI : MonoBehaviour {

	public GUISkin guiSkin;
	public Texture2D backdrop;
	private GameGlobals gameGlobals;
	bool isLoading;
	public AudioClip clickSound;
	public Texture2D stadiumSmallImage;
	public Texture2D stadiumMediumImage;
	public Texture2D stadiumBigImage;
	public Texture2D buttonCerceve;
	AdsUtil adsUtil;
	bool adShown;
	float startTime;

	void Start() {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		gameGlobals.gTableCameFrom="stadiumSelect";
		
		if(gameGlobals.targetPlatform ==GameGlobals.ANDROID){
			Screen.SetResolution( 480, 320, true );
		}

		// The car count follows from the field type: field 1 gives 2 cars, field 2 gives 3, field
		// 3 gives 4, the same pairs the buttons set.
		gameGlobals.gCarCount = gameGlobals.gFieldType +1;
		adsUtil = (AdsUtil)FindObjectOfType(typeof(AdsUtil));
		// The request is made here, and FixedUpdate later shows the ad only if it is ready.
		// adShown keeps that to a single display.
		adsUtil.requestInterstital();
		adShown = false;
		startTime=Time.time;
	}
	void FixedUpdate() { 
		if(Time.time-startTime >10 && !adShown && adsUtil.isInterstitalReady()){
		  adShown=true;
			adsUtil.displayInterstital();
		}
		
	}
	
	void OnGUI() {
		if(guiSkin)
			GUI.skin=guiSkin;
		else
			Debug.Log("StartMenuGUI: GUI Skin object missing!");


		GUIStyle customGUIStyle= new GUIStyle();
		customGUIStyle.normal.background= backdrop;
		GUI.Label(new Rect(0,0,490, 330), string.Empty, customGUIStyle);
		
			// A field type outside 1 to 3 draws no stadium image and no frame.
			if(gameGlobals.gFieldType==1){
			    GUI.DrawTexture(new Rect(0,35, 480,180), stadiumSmallImage);
			}else if(gameGlobals.gFieldType==2){
				GUI.DrawTexture(new Rect(0,35, 480,180), stadiumMediumImage);
			}else if(gameGlobals.gFieldType==3){
				GUI.DrawTexture(new Rect(0,35, 480,180), stadiumBigImage);
			}
		
		if(gameGlobals.isFullVersion){
			// Jump keeps the chosen field and goes on through the next button below.
			if(GUI.Button(new Rect(0,210, 160,33),string.Empty,guiSkin.FindStyle("but_smallfield"))){
				AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
				gameGlobals.gFieldType=1;
				gameGlobals.gCarCount = 2;
			}

				
			if(GUI.Button(new Rect(160,210, 160,33),string.Empty,guiSkin.FindStyle("but_mediumfield"))){
				AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
				gameGlobals.gFieldType=2;
				gameGlobals.gCarCount = 3;
			}
			
			if(GUI.Button(new Rect(320,210, 160,33),string.Empty,guiSkin.FindStyle("but_bigfield"))){
				AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
				gameGlobals.gFieldType=3;
				gameGlobals.gCarCount = 4;
			}

		}else{
			// Small and big use disabled styles here and change nothing. In this branch, holding
			// Jump also counts as a medium-field click.
			if(GUI.Button(new Rect(0,210, 160,33),string.Empty,guiSkin.FindStyle("but_smallfield_disabled"))  || Input.GetButton("Jump")){
			}
			if(GUI.Button(new Rect(160,210, 160,33),string.Empty,guiSkin.FindStyle("but_mediumfield"))  || Input.GetButton("Jump")){
				AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
				gameGlobals.gFieldType=2;
				gameGlobals.gCarCount = 3;
			}
			if(GUI.Button(new Rect(320,210, 160,33),string.Empty,guiSkin.FindStyle("but_bigfield_disabled"))  || Input.GetButton("Jump")){
			}
		}
		
		//cerceve
		if(gameGlobals.gFieldType==1){
			// The frame sits 3 pixels above each 160-wide button and is 7 pixels taller, so it
			// surrounds the selected button.
			GUI.DrawTexture(new Rect(0,207, 160,40), buttonCerceve);
		}else if(gameGlobals.gFieldType==2){
			GUI.DrawTexture(new Rect(160,207, 160,40), buttonCerceve);
		}else if(gameGlobals.gFieldType==3){
			GUI.DrawTexture(new Rect(320,207, 160,40), buttonCerceve);
		}
		
		//next
		if( GUI.Button(new Rect(350, 265,130,50),string.Empty, guiSkin.FindStyle("but_next") ) || Input.GetButtonDown("Jump") ) {
			// Player prefs are saved only when the game type is 1.
			if(gameGlobals.gGameType==1){
					gameGlobals.savePlayerPrefs();
			}
			AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
			Application.LoadLevel("briefing");
		}
		//go back
 		if( GUI.Button(new Rect(3, 265, 130,50),string.Empty,guiSkin.FindStyle("menu")) ) {
			AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
			Application.LoadLevel("StartMenu");
		}
	}
}
