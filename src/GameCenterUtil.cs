/*
 * Wraps Unity's Social API behind a lazily created shared instance: it authenticates the local
 * user, loads and logs one leaderboard's scores, reports scores and exposes the last report's
 * outcome as a message. reportScore clears a shared flag that its callback sets, and
 * getScoreSavedMessage reads that flag.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenterUtil 
{
	private static GameCenterUtil scoreBoard;
	private ILeaderboard m_Leaderboard;
	private bool scoreSend=false;

	public GameCenterUtil ()
	{
	}

	public static GameCenterUtil getInstance()
	{
		if (scoreBoard == null) 
		{
			scoreBoard = new GameCenterUtil ();
		}

		return scoreBoard;
	}

	public void DoLeaderboard()
	{
		m_Leaderboard = Social.CreateLeaderboard();
		m_Leaderboard.id = "autoball_small";
		m_Leaderboard.LoadScores(result => {
			DidLoadLeaderboard (result);
		});
	}

	public void DidLoadLeaderboard(bool result)
	{
		// This runs whether or not loading succeeded, because the result flag is never checked.
		Debug.Log("Received " + m_Leaderboard.scores.Length + " scores");
		foreach (IScore score in m_Leaderboard.scores) 
		{
			Debug.Log (score);
		}
	}

	public void authenticate()
	{
		Social.localUser.Authenticate(ProcessAuthentication);
	}

	public void showLeaderBoards()
	{
		Social.ShowLeaderboardUI();
	}

	public void reportScore(long score, string leaderboardID) {
		// The flag is cleared first so an earlier success shows no message while this report is
		// pending or after it fails.
		scoreSend = false;
		Social.ReportScore (score, leaderboardID, success => {
			scoreSend = success;
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}
	

	private void ProcessAuthentication (bool success) {
		if (success) {
			Debug.Log ("Authenticated, checking achievements");
		} else {
			Debug.Log ("Failed to authenticate");
		}
	}



	public String getScoreSavedMessage()
	{
		if (scoreSend) 
		{
			return "your score send to game center...";
		}

		return String.Empty;
	}
}
