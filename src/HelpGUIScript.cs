/*
 * Shows two help pages over full-size backdrops, switched by the yellow arrow buttons through
 * whichHelpScreen, with buttons to go back to the start menu and to open the market link. Start
 * finds GameGlobals only to lock Android to 480x320 fullscreen and then opens page 1.
 */
using UnityEngine;
using System.Security.Cryptography;


public class HelpGUIScript : MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D backdrop;
	public Texture2D backdrop2;
	GameGlobals gameGlobals;
	public AudioClip clickSound;
	/// <summary>
	/// Only 1 and 2 are used: 1 shows backdrop, and any other value shows backdrop2.
	/// </summary>
	private int whichHelpScreen;

	void Start()
	{
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		if (gameGlobals.targetPlatform == GameGlobals.ANDROID )
		{
			Screen.SetResolution(480, 320, true);
		}
		whichHelpScreen = 1;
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
		// bgStyle is built here, but the pages are drawn with DrawTexture below.
		GUIStyle bgStyle = new GUIStyle();
		bgStyle.normal.background = backdrop;
		if (whichHelpScreen == 1)
		{
			GUI.DrawTexture(new Rect(0, 0, 490, 330), backdrop);
//->Red  Arrow 
			if (GUI.Button(new Rect(414,25,35,80), string.Empty, guiSkin.FindStyle("but_yellow_right")))
			{
				whichHelpScreen = 2;
			}
		}else{
			GUI.DrawTexture(new Rect(0, 0, 490, 330), backdrop2);
//<-Red  Arrow 
			if (GUI.Button(new Rect(40,25,35,80), string.Empty, guiSkin.FindStyle("but_yellow_left")))
			{
				whichHelpScreen = 1;
			}
		}

//Back/Menu
		if (GUI.Button(new Rect(3,265,130,50), string.Empty, guiSkin.FindStyle("menu")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
			Application.LoadLevel("StartMenu");
		}

//Jalderen button
		if (GUI.Button(new Rect(250,280,240,30), string.Empty ,guiSkin.FindStyle("jalderen")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0),1);
			Application.OpenURL("market://search?q=pub:jalderengames");  					
		}

	}



}
