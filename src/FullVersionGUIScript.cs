/*
 * Offers a quick match or the full version: one button starts a quick match through team
 * selection, and the other opens the full version's store page in the browser.
 */
using UnityEngine;

public class FullVersionGUIScript : MonoBehaviour 
{
	public GUISkin guiSkin;
	
	public Texture2D backdrop;

	
	private GameGlobals gameGlobals;
	
	// Use this for initialization
	void Start () 
	{
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));		
	}
	
	void OnGUI ()
	{
        if (guiSkin) GUI.skin = guiSkin;
        else Debug.Log("StartMenuGUI: GUI Skin object missing!");

        GUIStyle backdropStyle = new GUIStyle();
        backdropStyle.normal.background = backdrop;
        GUI.Label(new Rect(0f, 0f, 490, 330), "", backdropStyle);

		if(GUI.Button(new Rect(40f, 265f, 150f, 50f), "", guiSkin.FindStyle("quickmatch")))
		{
			// Type 0 hides the Table button on the match result screen, which needs type 1.
			gameGlobals.gGameType = 0;
			Application.LoadLevel("teamselect");
		}
		if(GUI.Button(new Rect(290f, 265f, 150f, 50f), "", guiSkin.FindStyle("fullversion")))
		{
			Application.OpenURL("http://itunes.apple.com/us/app/world-hummer-football-2010/idAPP_ID?mt=8");
		}
	}
}
