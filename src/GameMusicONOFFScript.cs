/*
 * Looks up the shared GameGlobals once, calls AddClipBack on it, then every frame calls PlayClip
 * or StopClip on it according to its gGameMusicOn flag.
 */
using UnityEngine;
using System.Security.Cryptography;


public class GameMusicONOFFScript : MonoBehaviour
{
	GameGlobals gameGlobals;
	void Start ()
	{

		// FindObjectOfType returns null when no GameGlobals exists, and Update would then throw on
		// every frame.
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));		
		gameGlobals.AddClipBack();
	}
		
	void Update ()
	{
		if (gameGlobals.gGameMusicOn)
		{
			gameGlobals.PlayClip();
		}else{
			gameGlobals.StopClip();
		}
	}
}
