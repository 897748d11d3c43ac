/*
 * Lets the player pick teams from a touch grid of 32 flags, records the picks in the shared
 * GameGlobals and then moves to the stadium selection scene. Start clears both team ids to -1 and
 * asks AdsUtil for an interstitial, which FixedUpdate shows once it is ready. FixedUpdate also
 * maps each touch to a grid cell and calls selectTeam. In gGameType 1 selectTeam takes one pick
 * and starts a championship; in gGameType 0 it takes your team and then a different opponent.
 * Scene changes go through appLoadLevel, which delays the load by about one second.
 */
using UnityEngine;

public class TeamSelectGUI : MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver; 

    public Vector2[] bayrakPositions;
    public Texture2D bayrakCerceve;

	private GameGlobals gameGlobals;

	private bool isLoading;

	private Rect bayrakCercevePosition;

	private string chooseMyTeamOrOpponentTeam = "your team";
	private int selectTeamStatus = 1;

	/// <summary>
	/// appLoadLevel sets these three fields; FixedUpdate loads appLoadWhichLevel once more than one
	/// second has passed since isAppLoadAnotherLevelClickTime.
	/// </summary>
	private string appLoadWhichLevel = string.Empty;
	private bool isAppLoadAnotherLevel;
	private float isAppLoadAnotherLevelClickTime;
	private float lastSelectTime;
	public AudioClip clickSound;

	private AdsUtil adsUtil;
	private bool adShown;

	private void Start()
	{ 
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		if (gameGlobals.targetPlatform == GameGlobals.ANDROID)
		{
			Screen.SetResolution(480, 320, true);
		}
		bayrakCercevePosition = new Rect(-300, -200, 48, 31);
        // -1 means no team chosen yet; OnGUI skips the name and flag for an id of -1.
        gameGlobals.gOppTeamId = -1;
        gameGlobals.gMyTeamId = -1;
		selectTeamStatus = 1;
		isAppLoadAnotherLevel = false;
		isAppLoadAnotherLevelClickTime = Time.time;
		// Time.time is scaled, so timeScale is set back to 1 to keep the delayed load and the
		// selection cooldown advancing.
		Time.timeScale = 1f;
		adsUtil = (AdsUtil) FindObjectOfType(typeof(AdsUtil)); 
		adsUtil.requestInterstital();
		adShown = false;
	}

	private void FixedUpdate()
	{
		if (isAppLoadAnotherLevel)
		{
			if (Time.time - isAppLoadAnotherLevelClickTime > 1f)
			{
				Application.LoadLevel(appLoadWhichLevel); 
			}
		}

		//check ads
		if (!adShown && adsUtil.isInterstitalReady())
		{
			adShown = true;
			adsUtil.displayInterstital();
		}

			for (int i = 0; i < iPhoneInput.touchCount; ++i)
			{
				iPhoneTouch touch = iPhoneInput.GetTouch(i);
				Debug.Log(touch.position.x + "   " + touch.position.y);  
				// Cell j has row j%8 and column j/8, and spans 122 pixels across and 40 pixels
				// down from 13 + 31 × row, with y measured from the top as 330 - touch y. Example:
				// j = 10 gives row 2 and column 1, matching x between 122 and 244 and a flipped y
				// between 75 and 115.
				for (int j = 0; j < 32; j++)
				{
					int row = j%8;
					int column = Mathf.FloorToInt(j/8f);

					if (touch.position.x > column * 122)
					{
						if (touch.position.x < (column * 122 + 122))
						{
							if (330 - touch.position.y > 13 + (31 * row))
							{
								if (330 - touch.position.y < 13 + 31 * row + 40)
								{
									selectTeam(j);
								}
							}
						}
					}
				}
			}  
	} 

	private void appLoadLevel(string whichLevel)
	{
		this.appLoadWhichLevel = whichLevel;  
		isAppLoadAnotherLevel = true;
		isAppLoadAnotherLevelClickTime = Time.time;
	}

	private void OnGUI()
	{
		if (guiSkin)
		{
			GUI.skin = guiSkin;
		}
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}

		GUIStyle backdropStyle = new GUIStyle();
		backdropStyle.normal.background = backdrop;

		GUI.Label(new Rect(0, 0, 490, 330), string.Empty, backdropStyle);
		GUI.Label(new Rect(20, 40, 490, 330), screenOver);

			GUI.Label(new Rect(160, 254, 100, 27), "your team", guiSkin.FindStyle("arialbd16yellow")); 
			GUI.Label(new Rect(140, 284, 100, 27), "opponent team", guiSkin.FindStyle("arialbd16yellow")); 
 if (gameGlobals.gMyTeamId != -1)
{
			GUI.Label(new Rect(340, 257, 100, 27), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("arialbd16yellow")); 
			GUI.Label(new Rect(285, 260, 45, 27),  gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]);
}
if (gameGlobals.gOppTeamId != -1)
{
			GUI.Label(new Rect(340, 286, 100, 27), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("arialbd16yellow")); 
			GUI.Label(new Rect(285, 289, 45, 27),  gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]);
}
				 bayrakCercevePosition.x = -200; 
				 bayrakCercevePosition.y = -200;

		if (GUI.Button(new Rect(3, 265, 130, 50), string.Empty, guiSkin.FindStyle("menu"))){
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0));Application.LoadLevel("StartMenu");
		}

	if (bayrakCercevePosition.x != -200)
	{
			GUI.Label(bayrakCercevePosition, bayrakCerceve);
	}
	}

	private void selectTeam(int id)
	{
		// Touches are checked on every fixed step, so a held finger would keep selecting; this
		// 0.5-second gap lets only one selection through.
		if (Time.time - lastSelectTime < 0.5f)
		{
			return;
		}
		lastSelectTime = Time.time;
		AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0));
		if (selectTeamStatus == 1){
			chooseMyTeamOrOpponentTeam = "opponent team";
			selectTeamStatus = 2;
			gameGlobals.gMyTeamId = id;
			// In gGameType 1 one pick is enough: championship data is reset, the team is saved to
			// player prefs and the stadium scene is queued.
			if (gameGlobals.gGameType == 1)
			{
				chooseMyTeamOrOpponentTeam = "your team"; 
				gameGlobals.resetALLChampData();
				gameGlobals.gMyPreviousChampTeamId = gameGlobals.gMyTeamId;
				gameGlobals.gChampGameContinue = true;
				gameGlobals.savePlayerPrefs();
				//start champ game
				this.appLoadLevel("selectstadium");
			}
		} 
		else if (selectTeamStatus == 2 && gameGlobals.gGameType == 0)
		{
			// Choosing your own team as the opponent is ignored, which leaves status at 2 so
			// another touch can pick the opponent.
			if (gameGlobals.gMyTeamId != id)
			{
				gameGlobals.gOppTeamId = id;
				this.appLoadLevel("selectstadium");
			}  
		}
	}
}
