/*
 * Runs the start menu using immediate-mode GUI. Start builds two text styles, locks Android to a
 * 480x320 fullscreen resolution, sets the username label when a member id exists, and
 * authenticates with GameCenterUtil in the full version. OnGUI draws the backdrop and the buttons:
 * the full version offers new or continued championship, quick match and, on iOS, leaderboards,
 * while other builds offer a store link, quick match and more games. Each button plays the click
 * sound before it acts, and scene changes go through gGameType and other GameGlobals fields set
 * just before LoadLevel.
 */
using UnityEngine;
using System.Security.Cryptography;


public class GameStartMenuScript : MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D backdrop;
	GameGlobals gameGlobals;
	WWW www1;
	 
	public Font counterFont;
	GUIStyle style;
	GUIStyleState styleState;
	GUIStyle styleblack;
	GUIStyleState styleStateBlack;
	public string labelUsername;
	bool newChamButtonPressed;
	public AudioClip clickSound;


	void Start()
	{
		// Both styles share a 200x200 fixed size and counterFont and differ only in text colour.
		style = new GUIStyle(); 
		style.fixedWidth = 200; 
		style.fixedHeight = 200; 
		style.font = counterFont; 
		
		styleState = new GUIStyleState();
		styleState.textColor = new Color (255, 255, 255); 
		style.normal = styleState;

		styleblack = new GUIStyle(); 
		styleblack.fixedWidth = 200; 
		styleblack.fixedHeight = 200; 
		styleblack.font = counterFont; 
		
		styleStateBlack = new GUIStyleState();
		styleStateBlack.textColor = new Color (0, 0, 0); 
		styleblack.normal = styleStateBlack;

		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		if (gameGlobals.targetPlatform == GameGlobals.ANDROID )
		{
			Screen.SetResolution(480, 320, true);
		}

		
		// With no member id the label keeps whatever value it already has.
		if (gameGlobals.gMemberId == null || gameGlobals.gMemberId == string.Empty)
		{
		}else{

			labelUsername = "username: "+gameGlobals.gUsername;
		}

		newChamButtonPressed = false;

		if (gameGlobals.isFullVersion)
		{
			Debug.Log("GameCenterUtil.getInstance().authenticate()");
			GameCenterUtil.getInstance().authenticate();
		}
	}





	void OnGUI()
	{
		// Without a skin this only logs, and the FindStyle calls below still go through guiSkin.
		if (guiSkin)
		{
			GUI.skin = guiSkin;
		}
		else
		{
			Debug.Log ("StartMenuGUI: GUI Skin object missing!");
		}
		GUIStyle bgStyle = new GUIStyle();
		bgStyle.normal.background = backdrop;
		
		// The backdrop is drawn as the background of an empty label that covers the 490x330 menu
		// area.
		GUI.Label(new Rect(0, 0, 490, 330), string.Empty, bgStyle);


//Blue Hat (Help)
		if (GUI.Button(new Rect(217,272,48,48),string.Empty ,guiSkin.FindStyle("yuvarlakhelp")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
			Application.LoadLevel("help");
		}

		if (gameGlobals.isFullVersion)
		{
//New Championship Yellow
			if (GUI.Button(new Rect(30,165,190,50), string.Empty, guiSkin.FindStyle("newchampbut")))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
				// gGameType 1 marks a championship and 0 a quick match, and both paths go to the
				// teamselect scene.
				gameGlobals.gGameType = 1;
				Application.LoadLevel("teamselect");
			}
			if (gameGlobals.gChampGameContinue)
			{
//Continue Championship Orange
				if (GUI.Button(new Rect(30,215,190,50),string.Empty ,guiSkin.FindStyle("continuechampbut")))
				{
					AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
					// The stored details are loaded before gMyTeamId is copied from
					// gMyPreviousChampTeamId and the briefing scene opens.
					gameGlobals.loadPlayerPrefsDetails();
					gameGlobals.gGameType = 1;
					gameGlobals.gMyTeamId = gameGlobals.gMyPreviousChampTeamId;
					Application.LoadLevel("briefing");
				}
			}else{
//Continue Championship Disabled
				GUI.Button(new Rect(30,215,190,50),string.Empty ,guiSkin.FindStyle("continue_disabled"));
			}

//Red Arrow 
			if (gameGlobals.targetPlatform == GameGlobals.IOS && GUI.Button(new Rect(355,125,90,90), string.Empty,guiSkin.FindStyle("but_scores")))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
				GameCenterUtil.getInstance().showLeaderBoards();
			}
//Quick Match gray
			if (GUI.Button(new Rect(30,265,190,50), string.Empty ,guiSkin.FindStyle("quickmatch")))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
				gameGlobals.gGameType = 0;
				Application.LoadLevel("teamselect");
			}

		}else{
//full version yellow
			if (GUI.Button(new Rect(50,57,160,160), string.Empty, guiSkin.FindStyle("fullversion")))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
				Application.OpenURL("http://itunes.apple.com/us/app/autoball/idYOUR_APP_ID?mt=8");

			}
//Quick Match 
			if (GUI.Button(new Rect(30,215,190,50), string.Empty ,guiSkin.FindStyle("quickmatch")))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
				gameGlobals.gGameType = 0;
				Application.LoadLevel("teamselect");
			}
//more games vis website
			if (GUI.Button(new Rect(30,265,190,50), string.Empty ,guiSkin.FindStyle("moregames")))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
				Application.OpenURL("http://www.jalderen.com/");
			}
		}

//Jalderen button
		if (GUI.Button(new Rect(250,280,240,30), string.Empty ,guiSkin.FindStyle("jalderen")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
			Application.OpenURL("market://search?q=pub:jalderengames");  					
		}
	}

	/// <summary>
	/// Every frame an empty or null member id is replaced with "-1" and the username with "-", so
	/// later readers of GameGlobals see these placeholders instead of empty values.
	/// </summary>
	void Update()
	{
		if (gameGlobals.gMemberId == null || gameGlobals.gMemberId == string.Empty)
		{
			gameGlobals.gMemberId = "-1";
			gameGlobals.gUsername = "-";
		}

	}

}
