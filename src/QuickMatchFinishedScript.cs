/*
 * Draws the end-of-match screen from GameGlobals: the backdrop, both teams' flags, the goal scores
 * and the long team names. Its buttons continue to StartMenu or open external pages. Each button
 * plays the click sound first.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class QuickMatchFinishedScript : MonoBehaviour {

	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver;
	private GameGlobals gameGlobals;
	bool isLoading;
	public AudioClip clickSound;

	void Start() {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		
		// On Android the screen is forced to 480x320 full screen, the size the fixed pixel rects
		// below are laid out for.
		if(gameGlobals.targetPlatform ==GameGlobals.ANDROID){
			Screen.SetResolution( 480, 320, true );
		}
		
	}
	
	void OnGUI() {
		if(guiSkin)
			GUI.skin=guiSkin;
		else
			Debug.Log("StartMenuGUI: GUI Skin object missing!");


		GUIStyle customGUIStyle= new GUIStyle();
		customGUIStyle.normal.background= backdrop;
		// The backdrop is drawn as a label's style background, so it fills the whole 490x330 rect.
		GUI.Label(new Rect(0,0,490, 330), string.Empty, customGUIStyle);
		GUI.Label(new Rect(20,40,490, 330),screenOver);	
		
		//fullversion
		if(!gameGlobals.isFullVersion){
			// The full-version button is drawn only when the game is not the full version.
			if( GUI.Button(new Rect(3, 100, 160,160),string.Empty,guiSkin.FindStyle("fullversion"))){
				AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
				Application.OpenURL("http://itunes.apple.com/us/app/autoball/id470354036?mt=8");
			}
		}

		//flags images
		GUI.Label(new Rect(156,48, 50,30),gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]);
		// Flags and team names are looked up by gMyTeamId and gOppTeamId, so both ids must be
		// valid indices into these arrays.
		GUI.Label(new Rect(297,48, 50,30),gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]);

		//my score
		GUI.Label(new Rect(147,112, 50,50),""+gameGlobals.myMatchGoalScore,guiSkin.FindStyle("arialbd48white"));
		//hypen
		GUI.Label(new Rect(211,112, 50,50),"-",guiSkin.FindStyle("arialbd48white"));
		//opp score
		GUI.Label(new Rect(288,112, 50,50),""+gameGlobals.opponentMatchGoalScore,guiSkin.FindStyle("arialbd48white"));
		
		
		//team names
		GUI.Label(new Rect(126,152, 100,50),gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName,guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label(new Rect(265,152, 100,50),gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName,guiSkin.FindStyle("arialbd16yellow"));

	
		//continue
  		if( GUI.Button(new Rect(3, 265, 190,50),string.Empty,guiSkin.FindStyle("continue")) || Input.GetButtonDown("Jump")){
			// Continue fires on a button click or on the frame Jump is pressed.
			AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
			Application.LoadLevel("StartMenu");
		}
		//company logo
		if( GUI.Button(new Rect(250, 280,240,30),string.Empty, guiSkin.FindStyle("jalderen"))){
			AudioSource.PlayClipAtPoint(clickSound,new Vector3( 0, 0, 0 ),1);
			Application.OpenURL("http://www.jalderen.example/");
		}
	}
}
