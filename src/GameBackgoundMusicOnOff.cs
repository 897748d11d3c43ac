using UnityEngine;


/// <summary>
/// Holds fields only; it does nothing at present.
/// </summary>
public class GameBackgoundMusicOnOff : MonoBehaviour 
{
	
	private GameGlobals gameGlobals;
	private AudioSource audioSource;	
	
	// Use this for initialization
	void Start () 
	{
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));		
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
