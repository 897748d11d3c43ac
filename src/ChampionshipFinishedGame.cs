/*
 * Ends a championship. Start gives a bonus from the player's final rank, adds it to the running
 * total, reports that total through sendScore and keeps both numbers as strings. OnGUI shows the
 * bonus, the total and a medal picture for ranks 1 to 3. Continue clears all championship data
 * before returning to the start menu.
 */
using UnityEngine;

public class ChampionshipFinishedGame : MonoBehaviour 
{
	public GUISkin guiSkin;
	
	public Texture2D backdrop;
	public Texture2D screenOver;
	
	public Texture2D firstPlaceTexture;
	public Texture2D secondPlaceTexture;
	public Texture2D thirdPlaceTexture;
	
	private GameGlobals gameGlobals;
	private bool isLoading = false;
	private bool isAmIEliminated= false;
	
    #region Memorizing player's click sound
    public AudioClip clickSound;
    string sGameBonus;
    string sMyTotalScore;
    /// <summary>
    /// Time of the first Update, or -1 before it. Buttons ignore presses during the 1.5 seconds
    /// after it.
    /// </summary>
    float startTime;
    #endregion

	// Use this for initialization
	void Start () 
	{
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));		
		
		if(gameGlobals.targetPlatform == GameGlobals.ANDROID)
		{
			Screen.SetResolution(480, 320, true);
		}
		
		// Championship won Bonuses
		isAmIEliminated = gameGlobals.amIEliminated();
		// The rank is compared as a string: "1" earns 50000, "2" earns 30000, "3" earns 20000, and
		// any other rank earns 0. The total grows by this bonus each time Start runs.
		if(gameGlobals.myTeamRankAsString(isAmIEliminated) == "1")
		{
			gameGlobals.gameBonus = 50000L;
		}
		else if(gameGlobals.myTeamRankAsString(isAmIEliminated) == "2")
		{
			gameGlobals.gameBonus = 30000L;
		}
		else if(gameGlobals.myTeamRankAsString(isAmIEliminated) == "3")
		{
			gameGlobals.gameBonus = 20000L;
		}
		else
		{
			gameGlobals.gameBonus = 0L;
		}
		
		gameGlobals.myTotalScore = gameGlobals.myTotalScore + gameGlobals.gameBonus;
		
		// Saving the Score
		sendScore();		

        // Built once here so OnGUI does not rebuild them on every pass.
        sGameBonus = "" + gameGlobals.gameBonus;
        sMyTotalScore = "" + gameGlobals.myTotalScore;
        startTime = -1;
	}

    void Update()
    {
        if (startTime == -1) startTime = Time.time;
    }
	
	void OnGUI ()
	{
        if (guiSkin) GUI.skin = guiSkin;
        else Debug.Log("StartMenuGUI: GUI Skin object missing!");

        GUIStyle backdropStyle = new GUIStyle();
        backdropStyle.normal.background = backdrop;
        GUI.Label(new Rect(0f, 0f, 490, 330), "", backdropStyle);
        GUI.Label(new Rect(20f, 40f, 490, 330), screenOver);

		GUI.Label(new Rect(250f, 78f, 100f, 28f), "Bonus", guiSkin.FindStyle("arialbd16yellow"));
        GUI.Label(new Rect(360f, 78f, 100f, 28f), "" + sGameBonus, guiSkin.FindStyle("arialbd20white2"));
		
		GUI.Label(new Rect(225f, 142f, 100f, 28f), "TOTAL SCORE", guiSkin.FindStyle("arialbd16yellow"));
        GUI.Label(new Rect(355f, 142f, 100f, 28f), "" + sMyTotalScore, guiSkin.FindStyle("arialbd28white"));
	
		GUI.Label(new Rect(283f, 182f, 200f, 28f), ""+GameCenterUtil.getInstance().getScoreSavedMessage());
		
		// Same rank test as in Start. Ranks other than 1 to 3 draw no medal.
		if(gameGlobals.myTeamRankAsString(isAmIEliminated) == "1")
		{
			GUI.Label(new Rect(25f, 70f, firstPlaceTexture.width, firstPlaceTexture.height), firstPlaceTexture);
		}
		else if(gameGlobals.myTeamRankAsString(isAmIEliminated) == "2")
		{
			GUI.Label(new Rect(25f, 70f, secondPlaceTexture.width, secondPlaceTexture.height), secondPlaceTexture);
		}
		else if(gameGlobals.myTeamRankAsString(isAmIEliminated) == "3")
		{
			GUI.Label(new Rect(25f, 70f, thirdPlaceTexture.width, thirdPlaceTexture.height), thirdPlaceTexture);
		}		
		
		if(GUI.Button(new Rect(250f, 287f, 240f, 30f), "", guiSkin.FindStyle("jalderen")))
		{
            if (startTime != -1 && Time.time - startTime < 1.5f) { return; }

            AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1);

			Application.OpenURL("http://www.jalderen.example/");			
		}
		
		// Continue
		if(GUI.Button(new Rect(3f, 265f, 190f, 50f), "", guiSkin.FindStyle("continue")) || Input.GetButtonDown("Jump"))
		{
            if (startTime != -1 && Time.time - startTime < 1.5f) { return; }

            AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1);

			// The championship is stopped and its data reset before the menu loads, so the next
			// game starts from cleared data.
			gameGlobals.gChampGameContinue = false;
			gameGlobals.resetALLChampData();
			Application.LoadLevel("StartMenu");
		}
	}

	public void sendScoreOld()
	{
	}	
	
	public void sendScore()
	{
		string category = "";

		// Same mapping as the match result screen: field types 1 to 3 pick the category, and any
		// other value leaves it empty.
		if(gameGlobals.gFieldType == 1)
		{
			category = "small.cup";
		}
		else if(gameGlobals.gFieldType == 2)
		{
			category = "medium.cup";
		}
		else if(gameGlobals.gFieldType == 3)
		{
			category = "big.cup";
		}

        GameCenterUtil.getInstance().reportScore(gameGlobals.myTotalScore, category);
	}		
}
