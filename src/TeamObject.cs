/// <summary>
/// One team of the championship. A struct: gTeamList slots exist as soon as the array is made,
/// and copying a team copies its values.
/// </summary>
public struct TeamObject
{
	public string longName;
	public int id;          // equals its index in gTeamList
	public int group;       // 1-8
	public int pts;
	public int won;
	public int draw;
	public int lost;
	public int f;           // goals for
	public int a;           // goals against
	public int groupRank;
}
