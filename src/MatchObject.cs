/// <summary>
/// One match of the championship, saved as "t1id-t1score-t2id-t2score-day-group-status".
/// </summary>
public struct MatchObject
{
	public TeamObject team1;
	public TeamObject team2;
	public int team1Score;
	public int team2Score;
	public int whichDay;
	public int whichGroup;
	public int status;      // 0 unplayed, 1 played
}
