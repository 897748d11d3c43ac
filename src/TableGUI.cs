/*
 * Draws a group standings screen with Unity's immediate-mode GUI. On Start it finds the shared
 * GameGlobals in the scene, opens on the group of the player's team and builds a ranked four-team
 * table for that group. fillTableTeamList rebuilds tableTeamList and selectedGroupName from
 * gTeamList whenever selectedGroupID changes. OnGUI redraws that table on every GUI event, along
 * with the group's fixtures from gGroupMatchList. Arrow buttons cycle the group through 1 to 8
 * with wraparound, and the back button loads the scene named by gTableCameFrom.
 */
using UnityEngine;

public class TableGUI : MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D screenOver; 
	
	public Texture2D textureEliminated;

	private GameGlobals gameGlobals;

	private string selectedGroupName = string.Empty;
	private int selectedGroupID;
	/// <summary>
	/// Set once in Start; OnGUI shows textureEliminated only when this is true.
	/// </summary>
	private bool isAmIEliminated;

	/// <summary>
	/// Holds the selected group's teams indexed by rank, with 0 as the top row; OnGUI draws them in
	/// that order.
	/// </summary>
	public TeamObject[] tableTeamList;

	public AudioClip clickSound;

	private void Start()
	{ 
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		if (gameGlobals.targetPlatform == GameGlobals.ANDROID)
		{
			Screen.SetResolution(480, 320, true);
		}
		// gMyTeamId must be a valid index into gTeamList here, because the screen opens on that
		// team's group.
		selectedGroupID = gameGlobals.gTeamList[gameGlobals.gMyTeamId].group;
		fillTableTeamList(selectedGroupID);
		isAmIEliminated = gameGlobals.amIEliminated();
	}

	/// <summary>
	/// The filtering below reads selectedGroupID, while groupId only chooses the heading text; each
	/// caller passes selectedGroupID, so the two agree.
	/// </summary>
	private void fillTableTeamList(int groupId)
	{
		// An id outside 1 to 8 leaves the previous heading text in place.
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

		// Assumes exactly four teams share a group; a fifth match would overflow this array and
		// fewer would leave empty default slots.
		TeamObject[] tempTeamsList = new TeamObject[4];
		int counter = 0;
		for (int j = 0; j < gameGlobals.gTeamList.Length; j++)
		{
			if (gameGlobals.gTeamList[j].group == selectedGroupID)
			{
				tempTeamsList[counter] = gameGlobals.gTeamList[j];
				counter++;
			}
		}

		//sort them 
		tableTeamList = new TeamObject[4];
		// A team's rank is the number of other teams ahead of it. A team is ahead if it has more
		// points, or equal points and a larger f minus a, or both equal and a lower index in
		// tempTeamsList. This is a strict order, so the four ranks are 0 to 3 with no repeats, and
		// each tableTeamList slot is filled exactly once. Example: points 6, 6, 3, 0 with
		// differences 1, 4, 0, -5 give ranks 1, 0, 2, 3.
		for (int k = 0; k < tempTeamsList.Length; k++)
		{
			int myGroupRank = 0;
			for (int m = 0; m < tempTeamsList.Length; m++)
			{
				if (k != m)
				{
					if (tempTeamsList[k].pts < tempTeamsList[m].pts)
					{
						myGroupRank++;
					}else if (tempTeamsList[k].pts == tempTeamsList[m].pts)
					{
						if (tempTeamsList[k].f - tempTeamsList[k].a < tempTeamsList[m].f - tempTeamsList[m].a)
						{
							myGroupRank++;
						}else if (tempTeamsList[k].f - tempTeamsList[k].a == tempTeamsList[m].f - tempTeamsList[m].a)
						{
							// On a full tie the later index moves down, so of two identical teams
							// the one found first in gTeamList ranks higher.
							if (k > m)
							{
								myGroupRank++;
							}
						}
					}
				}
			}
			// TeamObject is a struct: the rank goes on these copies (and so on tableTeamList),
			// not on gTeamList.
			tempTeamsList[k].groupRank = myGroupRank;
			tableTeamList[myGroupRank] = tempTeamsList[k];
		}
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

		// The backdrop is drawn first so that every later label appears on top of it.
		GUI.Label(new Rect(0, 0, 490, 330), string.Empty, backdropStyle);

		GUI.Label(new Rect(10, 170, 76, 58), gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
		GUI.Label(new Rect(68, 178, 76, 58), gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd48yellow"));

		if (isAmIEliminated)
		{
			GUI.Label(new Rect(10, 220, textureEliminated.width, textureEliminated.height), textureEliminated);
		}

		// The standings loop never advances counterForGroupTeams, so its rows step only by the
		// 26-pixel increment of startFirstElementYPos, giving y values 36, 62, 88 and 114.
		int yAlanAraligi = 15;
		int startFirstElementYPos = 36;
		int counterForGroupTeams = 0;

		for (int i = 0; i < tableTeamList.Length; i++)
		{
			GUI.Label(new Rect(25, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 276, 28), tableTeamList[i].longName, guiSkin.FindStyle("tableArail11white"));
			GUI.Label(new Rect(225, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 76, 28), string.Empty + tableTeamList[i].pts, guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(268, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 76, 28), string.Empty + tableTeamList[i].won, guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(307, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 76, 28), string.Empty + tableTeamList[i].draw, guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(347, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 76, 28), string.Empty + tableTeamList[i].lost, guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(386, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 76, 28), string.Empty + tableTeamList[i].f, guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(428, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 76, 28), string.Empty + tableTeamList[i].a, guiSkin.FindStyle("tableArail12white"));
			GUI.Label(new Rect(463, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 76, 28), string.Empty + (tableTeamList[i].f - tableTeamList[i].a), guiSkin.FindStyle("tableArail12white"));

			startFirstElementYPos += 26;
		}

		//and draw result tablosu
		yAlanAraligi = 25;
		startFirstElementYPos = 138;

		for (int i = 0; i < gameGlobals.gGroupMatchList.Length; i++)
		{
			if (gameGlobals.gGroupMatchList[i].whichGroup == selectedGroupID)
			{
				GUI.Label(new Rect(195, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 176, 28), (gameGlobals.gGroupMatchList[i].team1).longName, guiSkin.FindStyle("tableArail11white"));  
				// Both scores and the dash appear only when status is 1; for any other status only
				// the two team names are drawn.
				if (gameGlobals.gGroupMatchList[i].status == 1)
				{
					GUI.Label(new Rect(420, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 56, 28), string.Empty + gameGlobals.gGroupMatchList[i].team1Score, guiSkin.FindStyle("tableArail12white"));
				}
				if (gameGlobals.gGroupMatchList[i].status == 1)
				{
					GUI.Label(new Rect(442, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 56, 28), "-", guiSkin.FindStyle("tableArail12white"));
				}
				GUI.Label(new Rect(300, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 176, 28), (gameGlobals.gGroupMatchList[i].team2).longName, guiSkin.FindStyle("tableArail11white"));
				if (gameGlobals.gGroupMatchList[i].status == 1)
				{
					GUI.Label(new Rect(460, startFirstElementYPos + yAlanAraligi * counterForGroupTeams, 56, 28), string.Empty + gameGlobals.gGroupMatchList[i].team2Score, guiSkin.FindStyle("tableArail12white"));
				}

				counterForGroupTeams++;
			}
		}

		GUI.Label(new Rect(57, 7, 76, 28), selectedGroupName, guiSkin.FindStyle("arialbd20white2")); 
	
		// The arrows wrap around: right moves 8 to 1, left moves 1 to 8, and after either step the
		// table is rebuilt for the new group.
		if (GUI.Button (new Rect(161, 6, 35, 35), string.Empty, guiSkin.FindStyle("arrowright"))){
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0));

			if (selectedGroupID < 8)
			{
				selectedGroupID++;
			}else
			{
				selectedGroupID = 1;
			}
			fillTableTeamList(selectedGroupID);
		}
		if (GUI.Button (new Rect(17, 6, 35, 35), string.Empty, guiSkin.FindStyle("arrowleft"))){
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0));

			if (selectedGroupID > 1)
			{
				selectedGroupID--;
			}else
			{
				selectedGroupID = 8;
			}
			fillTableTeamList(selectedGroupID);
		}

		if (GUI.Button(new Rect(3, 265, 130, 50), string.Empty, guiSkin.FindStyle("back"))){
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0));
			// Leaves for the scene whose name is stored in gTableCameFrom.
			Application.LoadLevel(gameGlobals.gTableCameFrom);
		}
	}
}
