/*
 * Shows a score number that floats up the screen. setAndShowScore sets the text and drops the
 * label to y = 300, and each Update lifts it 2 pixels until it reaches y = -50, above the top
 * edge, where it stays hidden until the next call.
 */
using UnityEngine;
using System.Security.Cryptography;


public class GameScoreOverlayScript : MonoBehaviour
{
	public GUISkin guiSkin;
	public Camera myCamera;
	public Texture2D healthBarImage;
	private Rect possScore;
	private int posX = 320;
	/// <summary>
	/// Starting at -50 keeps the label off screen until the first score is shown.
	/// </summary>
	private int posY = -50;
	private string scoreString = string.Empty;

	void Start ()
	{
		reset();
	}

	void Update ()
	{
		possScore = getScoreRect();
	}
	
	void reset ()
	{
		possScore = new Rect (140,290,200,50);
	}
	
	void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.Label (possScore, scoreString);
	}

	private Rect getScoreRect ()
	{
		// From 300 it takes 175 frames of 2 pixel steps to reach exactly -50, after which the
		// position stops changing.
		if (posY > -50)
		{
			posY = posY - 2;
		}
		return new Rect (posX, posY, 200,50);
	}

	/// <summary>
	/// Calling this again while a score is still moving restarts it from y = 300 with the new text.
	/// </summary>
	public void setAndShowScore (int score)
	{
		scoreString = string.Empty + score;
		posY = 300;

	}
}
