/*
 * Scores a finished match, shows the breakdown and sends the player on. Start reads the results
 * from the shared GameGlobals object, adds possession, goal and result points to the running
 * total, reports that total through sendScore, updates the championship state and saves player
 * prefs. OnGUI draws the breakdown, the flags and the eliminated banner. Its buttons load the
 * table, the menu or the next scene, based on the game day and on whether the player was
 * eliminated. Update only records the first frame's time, which the buttons use to ignore early
 * presses.
 */
using UnityEngine;

public class ChampMatchFinishedScript : MonoBehaviour 
{
	public GUISkin guiSkin;
	
	public Texture2D backdrop;
	public Texture2D screenOver;
	public Texture2D textureEliminated;
	
	private GameGlobals gameGlobals;
	private bool isLoading = false;
	private bool isAmIEliminated= false;
	
	/// <summary>
	/// Player's share of possession, from 0 to 1. It is set once in Start and shown as a whole
	/// percent, so 0.6 shows as (%60).
	/// </summary>
	private float posessionFactor = 0;

    #region Memorizing player's click sound
    public AudioClip clickSound;
    /// <summary>
    /// Time of the first Update, or -1 until that frame has run.
    /// </summary>
    float startTime;
    #endregion

	// Use this for initialization
	void Start () 
	{
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));	
		// Stored so the finals table's Back button reloads this scene.
		gameGlobals.gTableCameFrom ="champmatchfinished";	
		
		if(gameGlobals.targetPlatform == GameGlobals.ANDROID)
		{
			Screen.SetResolution(480, 320, true);
		}
		
		// Possession Factor
		if(gameGlobals.myMatchPosessionScore == 0 && gameGlobals.opponentMatchPosessionScore == 0)
		{
			// Neither side had possession, so the factor stays zero instead of dividing by zero.
			posessionFactor = 0;
		}
		else
		{
			posessionFactor = gameGlobals.myMatchPosessionScore/(gameGlobals.myMatchPosessionScore + gameGlobals.opponentMatchPosessionScore);			
		}
		
		// Points are added only while this flag is false. Championship games set it true below, so
		// reloading this scene from the table does not add the bonuses a second time.
		if(!gameGlobals.isGameDayToIncreased)
		{
			// Golden Wheel Bonus
			gameGlobals.goldenWheelBonus = (long) (5000 * posessionFactor);
			
			// Goals Scored
			gameGlobals.goalsScoredScore = gameGlobals.myMatchGoalScore * 1000;
			
			// Victory
			if(gameGlobals.myMatchGoalScore > gameGlobals.opponentMatchGoalScore)
			{
				gameGlobals.victoryScore = 10000;
			}
			else if(gameGlobals.myMatchGoalScore == gameGlobals.opponentMatchGoalScore)
			{
				gameGlobals.victoryScore = 3000;
			}
			else
			{
				gameGlobals.victoryScore = 0;
			}
			
			// Example: a factor of 0.6 and a 2-1 win give 3000 + 2000 + 10000, so 15000 is added
			// to the running total.
			gameGlobals.myTotalScore = gameGlobals.myTotalScore + gameGlobals.goldenWheelBonus + gameGlobals.goalsScoredScore + gameGlobals.victoryScore;
			
			// Saving the Score
			sendScore();			
		}
		
		if(gameGlobals.gGameType == 1) // Championship
		{
			// Runs only in championship mode. The flag set next blocks rescoring on a later Start
			// of this scene.
			gameGlobals.calculateALLMatchScores();
			gameGlobals.isGameDayToIncreased = true;
		}
		
		isAmIEliminated = gameGlobals.amIEliminated();
		
		// Championship is continuing but i got eliminated today
		if(isAmIEliminated)
		{
			// Ends the championship, so it is not continued. The banner and the Continue button
			// read isAmIEliminated.
			gameGlobals.gChampGameContinue = false;
		}
		
		// Saved after all changes above, so the new total, the flags and the elimination outcome
		// are stored together.
		gameGlobals.savePlayerPrefs();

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
	
		// Detail scores
		GUI.Label(new Rect(252f, 11f, 100f, 28f), "Possession", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label(new Rect(233f, 24f, 100f, 28f), "Bonus", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label(new Rect(353f, 16f, 100f, 28f), "" + gameGlobals.goldenWheelBonus, guiSkin.FindStyle("arialbd20white2"));
		GUI.Label(new Rect(415f, 16f, 100f, 28f), "(%" + (int) (100 * posessionFactor) + ")", guiSkin.FindStyle("arialbd20white2"));
		
		GUI.Label(new Rect(266f, 74f, 20f, 28f), "" + gameGlobals.myMatchGoalScore, guiSkin.FindStyle("arialbd28white"));
		GUI.Label(new Rect(270f, 68f, 100f, 28f), "Goals", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label(new Rect(275f, 81f, 100f, 28f), "Scored", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label(new Rect(370f, 74f, 100f, 28f), "" + gameGlobals.goalsScoredScore, guiSkin.FindStyle("arialbd20white2"));
		
		
		GUI.Label(new Rect(234f, 132f, 100f, 28f), "Victory", guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label(new Rect(370f, 132f, 100f, 28f), "" + gameGlobals.victoryScore, guiSkin.FindStyle("arialbd20white2"));
		
		GUI.Label(new Rect(233f, 197f, 100f, 28f), "Total Score", guiSkin.FindStyle("arialbd20yellow"));
		GUI.Label(new Rect(353f, 195f, 100f, 28f), "" + gameGlobals.myTotalScore, guiSkin.FindStyle("arialbd28white"));
	
		// Shows the status text GameCenterUtil holds for the score report made in Start.
		GUI.Label(new Rect(283f, 220f, 100f, 28f), ""+GameCenterUtil.getInstance().getScoreSavedMessage(), guiSkin.FindStyle("finalstable11"));

		GUI.Label(new Rect(47f, 20f, 50f, 30f), gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]);	
		GUI.Label(new Rect(167f, 20f, 50f, 30f), gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]);	
		
		GUI.Label(new Rect(40f, 82f, 50f, 50f), "" + gameGlobals.myMatchGoalScore, guiSkin.FindStyle("arialbd48white"));	
		GUI.Label(new Rect(100f, 82f, 50f, 50f), "-", guiSkin.FindStyle("arialbd48white"));	
		GUI.Label(new Rect(162f, 82f, 50f, 50f), "" + gameGlobals.opponentMatchGoalScore, guiSkin.FindStyle("arialbd48white"));	
	
		GUI.Label(new Rect(13f, 112f, 100f, 50f), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("arialbd16yellow"));
		GUI.Label(new Rect(133f, 112f, 100f, 50f), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("arialbd16yellow"));
	
		// Game day
		if(gameGlobals.gGameDay < 4)
		{
			// Days before 4 show the name with its number, and day 4 shows the same pair 30 pixels
			// further left. Later days show the name only.
			GUI.Label(new Rect(70f, 182f, 76f, 58f), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
			GUI.Label(new Rect(125f, 193f, 76f, 58f), gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd48yellow"));
		}
		else if(gameGlobals.gGameDay == 4)
		{
			GUI.Label(new Rect(40f, 182f, 76f, 58f), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
			GUI.Label(new Rect(95f, 193f, 76f, 58f), gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd48yellow"));
		}
		else // from Quarter Finals
		{
			GUI.Label(new Rect(70f, 182f, 76f, 58f), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
		}	
	
		// Eliminated
		if(isAmIEliminated && gameGlobals.gGameDay < 7)
		{
			// Drawn only while the player is out and the game day is below 7.
			GUI.Label(new Rect(160f, 235f, textureEliminated.width, textureEliminated.height), textureEliminated);
		}
	
		// TABLE Button
        if (gameGlobals.gGameType == 1 && GUI.Button(new Rect(3f, 265f, 130f, 50f), "", guiSkin.FindStyle("table")))
		{
            // Returning leaves OnGUI for this event, so a press within 1.5 seconds of the first
            // frame does nothing. A press before that frame is let through.
            if (startTime != -1 && Time.time - startTime < 1.5f) { return; }

            AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1);

			// During the group stages
			if(gameGlobals.gGameDay < 4)
			{
				Application.LoadLevel("table");
			}
			else
			{
				Application.LoadLevel("finals_table");
			}
		}
		
		// Menu Button
		if(GUI.Button(new Rect(350f, 265f, 130f, 50f), "", guiSkin.FindStyle("menu")))
		{
            if (startTime != -1 && Time.time - startTime < 1.5f) { return; }

            AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1);

			Application.LoadLevel("StartMenu");
		}
	
		// Continue
		if(GUI.Button(new Rect(148f, 265f, 190f, 50f), "", guiSkin.FindStyle("continue")) || Input.GetButtonDown("Jump"))
		{
            if (startTime != -1 && Time.time - startTime < 1.5f) { return; }

            AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1);

			// Order matters. Day 3 is checked before elimination, so an eliminated player still
			// sees the groups finished table. An eliminated player on day 7, or any day not
			// matched above, falls to the last branch, which ends the championship and opens the
			// start menu. Example: on day 5 an eliminated player goes to StartMenu, while one
			// still in goes to briefing.
			if(gameGlobals.gGameDay == 3)
			{
				// After the group stages  - > groups finished table
				Application.LoadLevel("groupsfinishedtable");	
			}
			else if(!isAmIEliminated && gameGlobals.gGameDay == 7)
			{
				// After THIRD/FINAL -> championship finished
				gameGlobals.gChampGameContinue = false;
				gameGlobals.savePlayerPrefs();					
			
				Application.LoadLevel("championshipgamefinished");
			}
			else if(gameGlobals.gGameDay == 8)
			{
				// After Championship -> championship finished
				gameGlobals.gChampGameContinue = false;
				gameGlobals.savePlayerPrefs();					
			
				Application.LoadLevel("championshipgamefinished");
			}
			else if(!isAmIEliminated && gameGlobals.gGameDay < 7)
			{
				// continuing championship
				Application.LoadLevel("briefing");
			}
			else
			{
				// Either I am eleminated
				gameGlobals.gChampGameContinue = false;
				gameGlobals.savePlayerPrefs();
				
				Application.LoadLevel("StartMenu");
			}
		}

	}

	public void sendScore()
	{
		string category = "";

		// gFieldType 1, 2 or 3 picks the leaderboard category. Any other value reports under the
		// empty category.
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

        // Reports the whole running total, not only this match's points.
        GameCenterUtil.getInstance().reportScore(gameGlobals.myTotalScore, category);
	}	
}
