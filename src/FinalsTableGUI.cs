/*
 * Draws the knockout bracket from the match lists in GameGlobals: round of 16, quarter finals,
 * semi finals, third-place match and final. Each round is a loop that places team names by a
 * column counter and a row. It marks the player's team with a yellow style and draws a score only
 * when a match's status is 1. Each round after the round of 16 is skipped while its list is null.
 * The Back button returns to the scene that stored itself in gTableCameFrom.
 */
using UnityEngine;

public class FinalsTableGUI : MonoBehaviour 
{
	public GUISkin guiSkin;
	
	public Texture2D backdrop;
	public Texture2D screenOver;
	
	private GameGlobals gameGlobals;
	private bool isAmIEliminated = false;

    #region Memorizing player's click sound
    public AudioClip clickSound;
    #endregion

	// Use this for initialization
	void Start () 
	{
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));		
		isAmIEliminated = gameGlobals.amIEliminated();
	}
	
	void OnGUI ()
	{
        if (guiSkin) GUI.skin = guiSkin;
        else Debug.Log("StartMenuGUI: GUI Skin object missing!");


        GUIStyle backdropStyle = new GUIStyle();
        backdropStyle.normal.background = backdrop;
        GUI.Label(new Rect(0f, 0f, 490, 330), "", backdropStyle);

		// Table Labels
		if(gameGlobals.gGameDay == 4)
		{
			// Day 4 shows the round name with its number. Later days show the name only, shifted
			// right.
			GUI.Label(new Rect(20f, 115f, 76f, 58f), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd16yellow"));
			GUI.Label(new Rect(68f, 114f, 76f, 58f), gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd28yellow"));
		}
		else
		{
			GUI.Label(new Rect(60f, 115f, 76f, 58f), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd16yellow"));
		}
		
			
		string styleName = "finalstable10";
        				
		// varX steps between columns, varY is the left start, and cyclesY is the row of the upper
		// name.
		int varX = 131; // width between two
		int varY = 48; // height between two
		int countX = 0;
		int cyclesY = 16;
		
		// Sweet 16 - R16 
		for( int i = 0; i < gameGlobals.gRound16MatchList.Length; i ++ )
		{
			// From the third match of each group of four, the start moves 27 pixels left. With 8
			// matches: i=0 is at x 48, i=1 at 179, i=2 at 21+262=283 and i=3 at 414, all on row
			// 16.
			if((i%4) == 2){
				varY = 21;
			}
			
			// second half of the Table
			if(i == gameGlobals.gRound16MatchList.Length /2 )
			{
				// Halfway through the list, drawing restarts at the first column on row 235. With
				// 8 matches, i=4 is drawn at x 48.
				cyclesY = 235;
				varY = 48;
				countX = 0;
			}
			
			int varScoreX= 57;
			// Even matches put the score 57 pixels right of the name and odd ones 59 pixels left,
			// so neighbouring matches have their scores facing each other.
			if(i %2 == 1) // 0 1 2 3 4 5 6 7
			{
				varScoreX = -59;
			}
			
			if(gameGlobals.gRound16MatchList[i].team1.id == gameGlobals.gMyTeamId)
			{
				styleName = "finalstable10yellow";
			}
			else
			{
				styleName = "finalstable10";
			}	
			GUI.Label(new Rect(varY + varX * countX, cyclesY,16f,16f), gameGlobals.gRound16MatchList[i].team1.longName, guiSkin.FindStyle(styleName));		
			
			if(gameGlobals.gRound16MatchList[i].status == 1)
			{
				GUI.Label(new Rect(varY + varX * countX + varScoreX, cyclesY,16f,16f), ""+ gameGlobals.gRound16MatchList[i].team1Score, guiSkin.FindStyle("finalstable10"));			
			}
			
			if(gameGlobals.gRound16MatchList[i].team2.id == gameGlobals.gMyTeamId)
			{
				styleName = "finalstable10yellow";
			}
			else
			{
				styleName = "finalstable10";
			}
			// Team 2 goes 22 pixels below team 1 in the same column.
			GUI.Label(new Rect(varY + varX * countX, cyclesY + 22,16f,16f), gameGlobals.gRound16MatchList[i].team2.longName, guiSkin.FindStyle(styleName));		
			
			
			if(gameGlobals.gRound16MatchList[i].status == 1)
			{
				GUI.Label(new Rect(varY + varX * countX + varScoreX, cyclesY + 22,16f,16f),""+ gameGlobals.gRound16MatchList[i].team2Score, guiSkin.FindStyle("finalstable10"));		
			}
			
			countX++;
		}
		
		// Quarter Finals
		countX = 0;
		// Quarter finals put both teams of a match on one row in adjacent columns, so countX
		// advances twice per match. With 4 matches: i=0 has names at x 58 and 168, and i=1 at
		// 73+220=293 and 403, on row 61. i=2 restarts at x 58 on row 213.
		varX = 110; // width between two
		varY = 58; // height between two
		cyclesY = 61;
		int varDeltaY = 15;
		if(gameGlobals.gQuarterFinalsMatchList != null)
		{
			for( int i = 0; i < gameGlobals.gQuarterFinalsMatchList.Length; i ++ )
			{
				if((i%2) == 1){
					varY = 73;
				}
				
				// second half of the Table
				if(i == gameGlobals.gQuarterFinalsMatchList.Length /2 )
				{
					cyclesY = 213;
					varY = 58;
					varDeltaY = -15;
					countX = 0;
				}
				
				// Reset each match, because team 2's score uses -36.
				int varScoreX= 35;
				
				if(gameGlobals.gQuarterFinalsMatchList[i ].team1.id == gameGlobals.gMyTeamId)
				{
					styleName = "finalstable11yellow";
				}
				else
				{
					styleName = "finalstable11";
				}	
				GUI.Label(new Rect(varY + varX * countX, cyclesY,16f,16f), gameGlobals.gQuarterFinalsMatchList[i].team1.longName, guiSkin.FindStyle(styleName));		
				
				if(gameGlobals.gQuarterFinalsMatchList[i ].status == 1)
				{
					// The score sits 35 pixels right of team 1 and 15 below the row in the top
					// half. varDeltaY becomes -15 in the lower half, so the score sits above.
					GUI.Label(new Rect(varY + varX * countX + varScoreX, cyclesY + varDeltaY,16f,16f), ""+ gameGlobals.gQuarterFinalsMatchList[i].team1Score, guiSkin.FindStyle("finalstable11"));			
				}
				
				countX++;
				varScoreX= -36;
				
				if(gameGlobals.gQuarterFinalsMatchList[i].team2.id == gameGlobals.gMyTeamId)
				{
					styleName = "finalstable11yellow";
				}
				else
				{
					styleName = "finalstable11";
				}	
				GUI.Label(new Rect(varY + varX * countX, cyclesY,16f,16f), gameGlobals.gQuarterFinalsMatchList[i].team2.longName, guiSkin.FindStyle(styleName));		
				
				if(gameGlobals.gQuarterFinalsMatchList[i].status == 1)
				{
					GUI.Label(new Rect(varY + varX * countX + varScoreX, cyclesY + varDeltaY,16f,16f), ""+ gameGlobals.gQuarterFinalsMatchList[i].team2Score, guiSkin.FindStyle("finalstable11"));		
				}
				
				
				countX++;
			}		
		}
		
		// Semi Finals
		varX = 235; // width between two
		varY = 114; // height between two
		countX = 0;
		cyclesY = 93;
        varDeltaY = 14;
		if(gameGlobals.gSemiFinalsMatchList != null)
		{
			for( int i = 0; i < gameGlobals.gSemiFinalsMatchList.Length; i ++ )
			{
				// second half of the Table
				if(i > gameGlobals.gSemiFinalsMatchList.Length / 2 -1)
				{
					// The test i > Length/2 - 1 matches i >= Length/2. With 2 semi finals, the
					// second moves to row 182, with names at x 114 and 349.
					cyclesY = 182;
					varY = 114;
					varDeltaY = -14;
					countX = 0;
				}
				
				// Team 1's score goes 93 pixels right of its name, and team 2's score 100 pixels
				// left of its name.
				int varScoreX= 93;
				
				if(gameGlobals.gSemiFinalsMatchList[i ].team1.id == gameGlobals.gMyTeamId)
				{
					styleName = "finalstable11yellow";
				}
				else
				{
					styleName = "finalstable11";
				}	
				GUI.Label(new Rect(varY + varX * countX, cyclesY,16f,16f), gameGlobals.gSemiFinalsMatchList[i].team1.longName, guiSkin.FindStyle(styleName));		
				
				if(gameGlobals.gSemiFinalsMatchList[i ].status == 1)
				{
					GUI.Label(new Rect(varY + varX * countX + varScoreX, cyclesY + varDeltaY,16f,16f), ""+ gameGlobals.gSemiFinalsMatchList[i].team1Score, guiSkin.FindStyle("finalstable11"));			
				}
				
				countX++;
				varScoreX= -100;
				
				if(gameGlobals.gSemiFinalsMatchList[i].team2.id == gameGlobals.gMyTeamId)
				{
					styleName = "finalstable11yellow";
				}
				else
				{
					styleName = "finalstable11";
				}	
				GUI.Label(new Rect(varY + varX * countX, cyclesY,16f,16f), gameGlobals.gSemiFinalsMatchList[i].team2.longName, guiSkin.FindStyle(styleName));		
				
				if(gameGlobals.gSemiFinalsMatchList[i].status == 1)
				{
					GUI.Label(new Rect(varY + varX * countX + varScoreX, cyclesY + varDeltaY,16f,16f), ""+ gameGlobals.gSemiFinalsMatchList[i].team2Score, guiSkin.FindStyle("finalstable11"));
				}
				
				countX++;
			}		
		}
		
		// Third / Play for Third
		varY = 124; // height between two
		
		if(gameGlobals.g3rdFinalsMatchList != null)
		{
			for( int i = 0; i < gameGlobals.g3rdFinalsMatchList.Length; i ++ )
			{
				if(gameGlobals.g3rdFinalsMatchList[i].team1.id == gameGlobals.gMyTeamId)
				{
					styleName = "finalstable11yellow";
				}
				else
				{
					styleName = "finalstable11";
				}			
				// Third-place names use fixed places: x 423 on rows 124 and 150, with scores at x
				// 362.
				GUI.Label(new Rect(423, varY,16f,16f), gameGlobals.g3rdFinalsMatchList[i].team1.longName, guiSkin.FindStyle(styleName));		
				
				if(gameGlobals.g3rdFinalsMatchList[i].status == 1)
				{
					GUI.Label(new Rect(362, varY,16f,16f), ""+ gameGlobals.g3rdFinalsMatchList[i].team1Score, guiSkin.FindStyle("finalstable11"));			
				}
				
				if(gameGlobals.g3rdFinalsMatchList[i].team2.id == gameGlobals.gMyTeamId)
				{
					styleName = "finalstable11yellow";
				}
				else
				{
					styleName = "finalstable11";
				}			
				GUI.Label(new Rect(423, varY+26,16f,16f), gameGlobals.g3rdFinalsMatchList[i].team2.longName, guiSkin.FindStyle(styleName));		
				
				if(gameGlobals.g3rdFinalsMatchList[i].status == 1)
				{
					GUI.Label(new Rect(362, varY+26,16f,16f), ""+ gameGlobals.g3rdFinalsMatchList[i].team2Score, guiSkin.FindStyle("finalstable11"));			
				}
			}		
		}
		
		// Championship / Final
		varX = 50; // width between two
		varY = 124; // height between two
		
		if(gameGlobals.gFinalsMatchList != null)
		{
			for( int i = 0; i < gameGlobals.gFinalsMatchList.Length; i ++ )
			{
				if(gameGlobals.gFinalsMatchList[i].team1.id == gameGlobals.gMyTeamId)
				{
					styleName = "finalstable11yellow";
				}
				else
				{
					styleName = "finalstable11";
				}
				// Final names sit at x 229 with scores at x 289, on the same rows as the
				// third-place match.
				GUI.Label(new Rect(229, varY,16f,16f), gameGlobals.gFinalsMatchList[i].team1.longName, guiSkin.FindStyle(styleName));		
				
				if(gameGlobals.gFinalsMatchList[i].status == 1)
				{
					GUI.Label(new Rect(289, varY,16f,16f), ""+ gameGlobals.gFinalsMatchList[i].team1Score, guiSkin.FindStyle("finalstable11"));			
				}
				
				if(gameGlobals.gFinalsMatchList[i].team2.id == gameGlobals.gMyTeamId)
				{
					styleName = "finalstable11yellow";
				}
				else
				{
					styleName = "finalstable11";
				}
				GUI.Label(new Rect(229, varY+26,16f,16f), gameGlobals.gFinalsMatchList[i].team2.longName, guiSkin.FindStyle(styleName));		
				
				if(gameGlobals.gFinalsMatchList[i].status == 1)
				{
					GUI.Label(new Rect(289, varY+26,16f,16f), ""+ gameGlobals.gFinalsMatchList[i].team2Score, guiSkin.FindStyle("finalstable11"));			
				}
				
			}		
		}
		
		if(GUI.Button(new Rect(0f, 270f, 130f, 50f), "", guiSkin.FindStyle("back")))
		{
            AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1);

			// Back has no delay guard. It loads gTableCameFrom, for example champmatchfinished,
			// whose Start then runs again.
			Application.LoadLevel(gameGlobals.gTableCameFrom);
		}		
	}
}
