/*
 * Shows a championship group table between matches, starting on the player's group. Start reads
 * the group, builds the sorted table for it, checks whether the player is eliminated and caches
 * the game-day labels. OnGUI draws the standings rows and a compact name list, the arrow buttons
 * step through groups 1 to 8 and rebuild the table, and continue goes to the briefing scene, or
 * back to the start menu with the championship data reset when the player is out.
 */
using UnityEngine;
using System.Security.Cryptography;


public class GroupsFinishedTableGUI : MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver;
	public Texture2D textureEliminated;
	GameGlobals gameGlobals;

	/// <summary>
	/// The group on show; the arrows keep it between 1 and 8, and fillTableTeamList reads it
	/// directly.
	/// </summary>
	private int selectedGroupID;
	string selectedGroupName = string.Empty;
	bool isAmIEliminated;

	public TeamObject[] tableTeamList;
	public AudioClip clickSound;

	string sGameDayName;
	string sGameDayNameNumber;

	void Start()
	{
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		selectedGroupID = gameGlobals.gTeamList[gameGlobals.gMyTeamId].group;
		fillTableTeamList(selectedGroupID);
		isAmIEliminated = gameGlobals.amIEliminated();
		sGameDayName = string.Empty+gameGlobals.getGameDayName();
		sGameDayNameNumber = string.Empty+gameGlobals.getGameDayNameNumber();
	}

	void fillTableTeamListUnsorted (int groupId)
	{
		TeamObject[] tablePreTeamArr = new TeamObject[4];

		int counter = 0;
		tableTeamList = new TeamObject[4];
		for (int i = 0;i<gameGlobals.gTeamList.Length;i++)
		{
			if (gameGlobals.gTeamList[i].group == selectedGroupID)
			{
				tableTeamList[counter]=gameGlobals.gTeamList[i];
				counter++;
			}

		}
	}

	/// <summary>
	/// Names the group, gathers its teams and places each one at its rank index in tableTeamList.
	/// Ids outside 1 to 8 keep the previous group name.
	/// </summary>
	void fillTableTeamList (int groupId)
	{
		if (groupId == 1)
		{
			selectedGroupName = "GROUP A";
		}else if (groupId == 2)
		{
			selectedGroupName = "GROUP B";
		}else if (groupId == 3)
		{
			selectedGroupName = "GROUP C";
		}else if (groupId == 4)
		{
			selectedGroupName = "GROUP D";
		}else if (groupId == 5)
		{
			selectedGroupName = "GROUP E";
		}else if (groupId == 6)
		{
			selectedGroupName = "GROUP F";
		}else if (groupId == 7)
		{
			selectedGroupName = "GROUP G";
		}else if (groupId == 8)
		{
			selectedGroupName = "GROUP H";
		}
		TeamObject[] tablePreTeamArr = new TeamObject[4];

		int counter = 0;
		// Filters on the field selectedGroupID, not the parameter; callers keep both equal. More
		// than four teams in a group would overflow the four-slot array, and fewer leaves empty
		// default entries that the ranking loop counts in.
		for (int i = 0;i<gameGlobals.gTeamList.Length;i++)
		{
			if (gameGlobals.gTeamList[i].group == selectedGroupID)
			{
				tablePreTeamArr[counter]=gameGlobals.gTeamList[i];
				counter++;
			}
		}
		tableTeamList = new TeamObject[4];
		
		// For each team the rank counts the teams placed ahead of it: more points, or equal points
		// and a better goal difference (f minus a), or a full tie with a lower index. So every
		// team gets its own rank from 0 to 3. For example, with A 6 pts +2, B 6 pts +4, C 3 pts 0
		// and D 9 pts +5, the ranks are D 0, B 1, A 2 and C 3.
		for (int i = 0;i<tablePreTeamArr.Length;i++)
		{
			int thisRank = 0;
			for (int j = 0;j<tablePreTeamArr.Length;j++)
			{
				if (i != j)
				{
		   		if (tablePreTeamArr[i].pts < tablePreTeamArr[j].pts)
		   		{
					thisRank++;
				}
				else if (tablePreTeamArr[i].pts == tablePreTeamArr[j].pts)
				{
					if ((tablePreTeamArr[i].f-tablePreTeamArr[i].a) < (tablePreTeamArr[j].f-tablePreTeamArr[j].a))
					{
						thisRank++;
					}
					else if ((tablePreTeamArr[i].f-tablePreTeamArr[i].a) == (tablePreTeamArr[j].f-tablePreTeamArr[j].a))
					{
						// The last tie-break uses array order, which keeps ranks unique so no slot
						// is written twice.
						if (i>j)
						{
							thisRank++;
						}
					}
				}
				}
			}
			tablePreTeamArr[i].groupRank = thisRank;
			// Writes sorted order; the struct copy placed there carries groupRank, gTeamList does not.
			tableTeamList[thisRank] = tablePreTeamArr[i];
		}

	}


	void OnGUI()
	{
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
		GUI.Label(new Rect(0, 0, 490, 330), string.Empty, bgStyle);

		GUI.Label (new Rect (10,170,76,58), sGameDayName, guiSkin.FindStyle("arialbd28yellow"));
		GUI.Label (new Rect (68,178,76,58), sGameDayNameNumber, guiSkin.FindStyle("arialbd48yellow"));

		// isAmIEliminated is read once in Start, so the badge and the continue path stay fixed
		// while this scene is open.
		if (isAmIEliminated)
		{
			GUI.Label (new Rect (10,225,textureEliminated.width, textureEliminated.height), textureEliminated);
		}

		int startY = 15;
		int startTopY = 36;
		// It stays 0 throughout, so the startY term adds nothing and rows move only by the 26
		// pixel step, giving y = 36, 62, 88 and 114.
		int counterForGroupTeams = 0;


		for (int i=0;i<tableTeamList.Length;i++)
		{
			string sStyleName = "tableArail11white";
			string sStyleName2 = "tableArail11white";
			// With four rows the top two get the yellow styles and the bottom two stay white.
			if (i < tableTeamList.Length/2)
			{
				sStyleName = "tableArail11yellow";
				sStyleName2 = "tableArail12yellow";
			}
			GUI.Label (new Rect (25,startTopY+(startY*counterForGroupTeams),276,28), tableTeamList[i].longName, guiSkin.FindStyle(sStyleName));
			GUI.Label (new Rect (225,startTopY+(startY*counterForGroupTeams),76,28), string.Empty+tableTeamList[i].pts, guiSkin.FindStyle(sStyleName2));
			GUI.Label (new Rect (268,startTopY+(startY*counterForGroupTeams),76,28), string.Empty+tableTeamList[i].won, guiSkin.FindStyle(sStyleName2));
			GUI.Label (new Rect (307,startTopY+(startY*counterForGroupTeams),76,28), string.Empty+tableTeamList[i].draw, guiSkin.FindStyle(sStyleName2));
			GUI.Label (new Rect (347,startTopY+(startY*counterForGroupTeams),76,28), string.Empty+tableTeamList[i].lost, guiSkin.FindStyle(sStyleName2));
			GUI.Label (new Rect (386,startTopY+(startY*counterForGroupTeams),76,28), string.Empty+tableTeamList[i].f, guiSkin.FindStyle(sStyleName2));
			GUI.Label (new Rect (428,startTopY+(startY*counterForGroupTeams),76,28), string.Empty+tableTeamList[i].a, guiSkin.FindStyle(sStyleName2));
			// The last column is the goal difference, computed in the same way the ranking
			// compares it.
			GUI.Label (new Rect (466,startTopY+(startY*counterForGroupTeams),76,28), string.Empty+(tableTeamList[i].f-tableTeamList[i].a), guiSkin.FindStyle(sStyleName2));
			startTopY+=26;
		}

		int startGroupListY = 17;
		int startGroupListTopY = 142;
		// counterForGroupTeams stays 0, so rows advance only by the 29 pixel step.
		for (int i=0;i<tableTeamList.Length;i++)
		{
			// This compact list also marks the first two places in yellow, at y = 142, 171, 200
			// and 229.
			if (i < 2)
			{
				GUI.Label (new Rect (195,startGroupListTopY+(startGroupListY*counterForGroupTeams),176,20), tableTeamList[i].longName, guiSkin.FindStyle("tableArail11yellow"));
			}else{
				GUI.Label (new Rect (195,startGroupListTopY+(startGroupListY*counterForGroupTeams),176,20), tableTeamList[i].longName, guiSkin.FindStyle("tableArail11white"));
			}
			startGroupListTopY+=29;
		}

		GUI.Label (new Rect (57,7,76,28), selectedGroupName, guiSkin.FindStyle("arialbd20white2"));

//right Red Arrow 
		if (GUI.Button(new Rect(161,6,35,35), string.Empty, guiSkin.FindStyle("arrowright")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
			// The arrows wrap, so right from 8 goes to 1 and left from 1 goes to 8, and each press
			// re-sorts the newly selected group.
			if (selectedGroupID < 8)
			{
				selectedGroupID++;
			}else{
				selectedGroupID = 1;
			}
			fillTableTeamList(selectedGroupID);
		}

//left Red Arrow 
		if (GUI.Button(new Rect(17,6,35,35), string.Empty, guiSkin.FindStyle("arrowleft")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
			if (selectedGroupID > 1)
			{
				selectedGroupID--;
			}else{
					selectedGroupID = 8;
			}
			fillTableTeamList(selectedGroupID);
		}

//		Monkey continue (continue or menu)
		if (GUI.Button(new Rect(3,265,190,50), string.Empty, guiSkin.FindStyle("continue")) || Input.GetButtonDown("Jump"))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);

			if (isAmIEliminated)
			{
				// When eliminated, the continue flag is cleared and resetALLChampData is called
				// after the start menu load is requested, in the same handler.
				gameGlobals.gChampGameContinue = false;
				Application.LoadLevel("StartMenu");
				gameGlobals.resetALLChampData();
			}else{
				Application.LoadLevel("briefing");
			}
		}


//Jalderen button
		if (GUI.Button(new Rect(250,280,240,30), string.Empty,guiSkin.FindStyle("jalderen")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
			Application.OpenURL("http://www.jalderen.com/");  					
		}

	}

}
