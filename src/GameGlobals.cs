/*
 * Holds one persistent object carrying player settings, background music and a simulated 32-team
 * championship across scene loads. The championship advances by gGameDay: days 1 to 3 play the
 * group fixtures, day 4 the round of 16, day 5 the quarter finals, day 6 the semi finals, and days
 * 7 and 8 the third-place match and final. calculateALLMatchScores takes the player's result from
 * myMatchGoalScore and opponentMatchGoalScore, gives every other unplayed match of the day random
 * scores and builds the next round from the winners. savePlayerPrefs and loadPlayerPrefsDetails
 * keep this state in PlayerPrefs, with match lists encoded as strings of team ids resolved through
 * gTeamList.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Team and match records sit in arrays whose elements get their fields written without any
/// constructor call, which works only if TeamObject and MatchObject are value types. Every lookup
/// by team goes through gTeamList[id], and each id equals its array index.
/// </summary>
public class GameGlobals : MonoBehaviour {

	//iOS PLATFORM DEFINITIONS
	public static int IOS = 1;
	public static int ANDROID = 2;

	//game setup variables
	public string gMemberId = "";
	public string gUsername = "";
	public bool gGameMusicOn = true;
	public bool gGameSoundOn = true;
	public bool gIs3GS = true; //DOES THIS DEVICE GET SLOWLY
	public int targetPlatform; //IOS(default)-IPAD/IPHONE OR ANDROID
	/// <summary>
	/// Championship stage from 1 to 8: 1 to 3 are group days, 4 the round of 16, 5 quarter finals,
	/// 6 semi finals, 7 third place and 8 the final. The name, opponent, elimination and scoring
	/// methods all branch on it.
	/// </summary>
	public int gGameDay = 1;
	public bool gGameHelp = false;
	public bool gGameExit = false;
	public bool gGamePaused = false;
	public bool gGameMuted = false;
	public string gameName1;
	public string gTableCameFrom = "";


	//HERE WE STORE EVERY BIT OF DATA FOR THE CHAMPIONSHIP
	public int myMatchGoalScore = 0;
	public int opponentMatchGoalScore = 0;
	public float myMatchPosessionScore = 0.0f ;
	public float opponentMatchPosessionScore = 0.0f;
	/// <summary>
	/// Thirty-two teams built by setTeamLists; group standings (pts, won, draw, lost, f, a)
	/// accumulate in these entries.
	/// </summary>
	public TeamObject[] gTeamList = null;
	/// <summary>
	/// Stage lists: 48 group fixtures, then 8, 4, 2, 1 and 1 knockout matches, each null until its
	/// round is set up or loaded. A match's status is 0 while unplayed and 1 once scored.
	/// </summary>
	public MatchObject[] gGroupMatchList = null;
	public MatchObject[] gRound16MatchList = null;
	public MatchObject[] gQuarterFinalsMatchList = null;
	public MatchObject[] gSemiFinalsMatchList = null;
	public MatchObject[] g3rdFinalsMatchList = null;
	public MatchObject[] gFinalsMatchList = null;
	/// <summary>
	/// Index into gTeamList for the player's team; every test for the player's match compares ids
	/// against gTeamList[gMyTeamId].id.
	/// </summary>
	public int gMyTeamId = 0;
	public int gOppTeamId = 0;
	public int gMyPreviousChampTeamId = 0;
	public int gGameType = 0; //used to store if its pvc or multiplayer
	public bool isGameDayToIncreased = false;
	/// <summary>
	/// Set on day 6 by calculateALLMatchScores to whether the player's team reached the final, and
	/// persisted by savePlayerPrefs.
	/// </summary>
	public bool isIamInFinals = false;// set if finals score replaces its old one
	public bool isGoldenGoalPlaying = false;
	public Texture[] smallFlagtextures = null;



	/// <summary>
	/// Persisted as 0 or 1 under its own key and read back by loadPlayerPrefs at Start.
	/// </summary>
	public bool gChampGameContinue = false;//THIS DECIDES IF ITS A NEW GAME OR CONTINUEING AN OLD GAME

	//these are variables to decide the car and camera positions
	public int carCameraPosition = 2;// 1(front)/2(back)
	public float normalizedSpeed = 0.8f;
	public int gFieldType = 2;
	public int gCarCount = 3;
	public float carJoystickX = 90.0f;
	public float carJoystickY = 117.0f;

	//variables for end rewards scores
	public long myTotalScore = 0;
	public long goldenWheelBonus = 0;
	public long goalsScoredScore = 0;
	public long victoryScore = 0;
	public long gameBonus = 0;
	public int hardDegree = 0;

	public AudioClip clip;
	public bool backmusicInitialized = false;
    public bool backmusicplaying = false;
    public Hashtable jukebox;
    public GameObject obj;
	public bool isFullVersion = false;//DECIDES WHO STOPS SERVER MESSAGES

	public float gameTimeScale = 1.0f;
	public float lastCarChangeTime = 0.0f;
	
	// SETUP VARIABLES FOR THE PLAY
 	public bool isAssistsAvailable = false;
	public bool isFrontBallKeeper = false; // 3rd person on offence
	public bool isJoyStickPressed = false;//send 0 off the bat	
	public float ballRestartTime = 0.0f;//serves to decrease the effect of goalie collision
	
	// Use this for initialization
	void Awake () {
		// Passing the component keeps its whole GameObject alive, so settings and championship
		// state survive scene changes.
		DontDestroyOnLoad(this);//TO STOP IT DESTORYING WHEN LOADING A NEW LEVEL
		// Stops the device dimming or sleeping during play.
		iPhoneSettings.screenCanDarken = false; 
		// targetPlatform is read here, so it must hold its value before Awake runs; on Android the
		// screen is forced to 480 by 320 full screen.
		if(targetPlatform==ANDROID){
			Screen.SetResolution(480, 320, true);
		}
	}
	
	// Use this for initialization
	void Start () {
		// Resets both the stored scale and Unity's global time scale to normal speed.
		gameTimeScale = 1.0f;
		Time.timeScale = gameTimeScale;
		// Rebuilding teams and fixtures first gives gTeamList its entries before any saved match
		// string is parsed. loadPlayerPrefs reads only the continue flag; the rest of the saved
		// championship is read by loadPlayerPrefsDetails.
		resetALLChampData();
		loadPlayerPrefs();
	}
	/// <summary>
	/// The Debug lines after the flag print values held in memory, not values read from
	/// PlayerPrefs.
	/// </summary>
	public void loadPlayerPrefs()
	{
		if (PlayerPrefs.GetInt("gChampGameContinue",0) == 0) {
			gChampGameContinue = false;
		} else {
			gChampGameContinue = true;
		}
		Debug.Log ("ddddddddddddddddddd");
		Debug.Log ("gGameDay:"+gGameDay);
		Debug.Log ("gChampGameContinue:"+gChampGameContinue);
		Debug.Log ("gMyPreviousChampTeamId:"+gMyPreviousChampTeamId);
		Debug.Log ("gFieldType:"+gFieldType);
	}
	/// <summary>
	/// Restores the saved championship: flags, day, end scores, field type and the six match lists.
	/// gTeamList must already hold the 32 teams, since each parsed match looks up its teams there
	/// by id.
	/// </summary>
	public void loadPlayerPrefsDetails()
	{
		
		
		// Flags are stored as 0 or 1; a missing key reads as 0, so false.
		if (PlayerPrefs.GetInt("isGameDayToIncreased",0) == 0) {
			isGameDayToIncreased = false;
		} else {
			isGameDayToIncreased = true;
		}	
		if (PlayerPrefs.GetInt("isIamInFinals",0) == 0) {
			isIamInFinals = false;
		} else {
			isIamInFinals = true;
		}		
		gMyPreviousChampTeamId = PlayerPrefs.GetInt("gMyPreviousChampTeamId",0);
		// A missing day reads as 0, which the name methods treat like a group day and the
		// standings rebuild below also covers.
		gGameDay = PlayerPrefs.GetInt("gGameDay",0);
		
		// Scores were saved through SetFloat, so they come back as floats and are cast to long.
		myTotalScore = (long)PlayerPrefs.GetFloat("myTotalScore",0.0f);
		goldenWheelBonus = (long)PlayerPrefs.GetFloat("goldenWheelBonus",0.0f);
		goalsScoredScore = (long)PlayerPrefs.GetFloat("goalsScoredScore",0.0f);
		victoryScore = (long)PlayerPrefs.GetFloat("victoryScore",0.0f);
		gameBonus = (long)PlayerPrefs.GetFloat("gameBonus",0.0f);
		// Without a saved value the field type is 1. The car count is not read back but derived as
		// field type plus one, so the default gives 2 cars and type 2 gives 3, matching the field
		// initialisers.
		gFieldType = PlayerPrefs.GetInt("gFieldType",1);
		Debug.Log("loadPref gFieldType "+gFieldType);
		gCarCount = gFieldType+1;

		// An empty or missing string gives a null list, mirroring savePlayerPrefs, which stores an
		// empty string for any list that is null.
		gGroupMatchList = createMatchObjectArrayFromString(PlayerPrefs.GetString("gGroupMatchList",""));
		gRound16MatchList = createMatchObjectArrayFromString(PlayerPrefs.GetString("gRound16MatchList",""));
		gQuarterFinalsMatchList = createMatchObjectArrayFromString(PlayerPrefs.GetString("gQuarterFinalsMatchList",""));
		gSemiFinalsMatchList = createMatchObjectArrayFromString(PlayerPrefs.GetString("gSemiFinalsMatchList",""));
		g3rdFinalsMatchList = createMatchObjectArrayFromString(PlayerPrefs.GetString("g3rdFinalsMatchList",""));
		gFinalsMatchList = createMatchObjectArrayFromString(PlayerPrefs.GetString("gFinalsMatchList",""));

		// Standings are not saved themselves, so while the group stage is running they are
		// recomputed from the group matches just loaded.
		if(gGameDay <= 3){
			calculateGroupMatchListScoresFromPlayerPrefs(); // has to come first
		}
		
		
	}
	/// <summary>
	/// Writes every persisted field under the same key names that loadPlayerPrefs and
	/// loadPlayerPrefsDetails read: flags as 0 or 1, the day, the five end scores, field type, car
	/// count and each match list as a string.
	/// </summary>
	public void savePlayerPrefs()
	{

		
		if (gChampGameContinue) {
			PlayerPrefs.SetInt("gChampGameContinue",1);
		} else {
			PlayerPrefs.SetInt("gChampGameContinue",0);
		}
		if (isGameDayToIncreased) {
			PlayerPrefs.SetInt("isGameDayToIncreased",1);
		} else {
			PlayerPrefs.SetInt("isGameDayToIncreased",0);
		}				
		if (isIamInFinals) {
			PlayerPrefs.SetInt("isIamInFinals",1);
		} else {
			PlayerPrefs.SetInt("isIamInFinals",0);
		}		
		PlayerPrefs.SetInt("gMyPreviousChampTeamId",gMyPreviousChampTeamId);
		PlayerPrefs.SetInt("gGameDay",gGameDay);
		// SetFloat takes a float, so each long score is converted on the way in and cast back to
		// long on load.
		PlayerPrefs.SetFloat("myTotalScore",myTotalScore);
		PlayerPrefs.SetFloat("goldenWheelBonus",goldenWheelBonus);
		PlayerPrefs.SetFloat("goalsScoredScore",goalsScoredScore);
		PlayerPrefs.SetFloat("victoryScore",victoryScore);
		PlayerPrefs.SetFloat("gameBonus",gameBonus);

		PlayerPrefs.SetInt("gFieldType",gFieldType);
		// loadPlayerPrefsDetails does not read this key; it recomputes gCarCount from gFieldType.
		PlayerPrefs.SetInt("gCarCount",gCarCount);
		Debug.Log("savePref gFieldType "+gFieldType);
		Debug.Log("savePref gCarCount "+gCarCount);
		// A null list is saved as an empty string, which createMatchObjectArrayFromString turns
		// back into null, so unreached rounds stay unset after a reload.
		if(gGroupMatchList != null){
			PlayerPrefs.SetString("gGroupMatchList",createStringVersionOfMatchObjectArray(gGroupMatchList));
		}else{
			PlayerPrefs.SetString("gGroupMatchList","");
		}
		if(gRound16MatchList != null){
			PlayerPrefs.SetString("gRound16MatchList",createStringVersionOfMatchObjectArray(gRound16MatchList));
		}else{
			PlayerPrefs.SetString("gRound16MatchList","");
		}
		if(gQuarterFinalsMatchList != null){
			PlayerPrefs.SetString("gQuarterFinalsMatchList",createStringVersionOfMatchObjectArray(gQuarterFinalsMatchList));
		}else{
			PlayerPrefs.SetString("gQuarterFinalsMatchList","");
		}
		if(gSemiFinalsMatchList != null){
			PlayerPrefs.SetString("gSemiFinalsMatchList",createStringVersionOfMatchObjectArray(gSemiFinalsMatchList));
		}else{
			PlayerPrefs.SetString("gSemiFinalsMatchList","");
		}
		if(g3rdFinalsMatchList != null){
			PlayerPrefs.SetString("g3rdFinalsMatchList",createStringVersionOfMatchObjectArray(g3rdFinalsMatchList));
		}else{
			PlayerPrefs.SetString("g3rdFinalsMatchList","");
		}
		if(gFinalsMatchList != null){
			PlayerPrefs.SetString("gFinalsMatchList",createStringVersionOfMatchObjectArray(gFinalsMatchList));
		}else{
			PlayerPrefs.SetString("gFinalsMatchList","");
		}
	}
	/// <summary>
	/// Encodes each match as seven '-'-joined numbers: team1 id, team1 score, team2 id, team2
	/// score, day, group, status, with '|' between matches. A played day-1 group-1 match where team
	/// 27 beat team 18 by 2 to 1 becomes 27-2-18-1-1-1-1. An empty array gives an empty string.
	/// </summary>
	private string createStringVersionOfMatchObjectArray(MatchObject[] matchList)
	{
		string data = "";
		for(int i=0;i<matchList.Length;i++){
			// Teams are stored by id alone, so their standings are not part of the string; on load
			// each team is taken from whatever gTeamList holds at that time.
			data += matchList[i].team1.id +"-"+
			matchList[i].team1Score + "-"+
			matchList[i].team2.id + "-"+
					matchList[i].team2Score + "-"+
					matchList[i].whichDay + "-"+
					matchList[i].whichGroup + "-"+
					matchList[i].status;
			// The separator goes only between matches, so there is no trailing '|' and Split
			// yields one entry per match.
			if(i<matchList.Length -1){
				data += "|";
			}
		}
		return data;
	}
	/// <summary>
	/// Reverses createStringVersionOfMatchObjectArray: splits on '|' into matches and '-' into
	/// fields, then assigns fields by position. Team fields take the current gTeamList entry for
	/// the stored id, so gTeamList must be filled first; a non-numeric field or an id outside 0 to
	/// 31 throws.
	/// </summary>
	private MatchObject[] createMatchObjectArrayFromString(string data)
	{
		if(data == null || data == ""){
			return null;
		}
		char splitChar1 = char.Parse("|");
		char splitChar2 = char.Parse("-");
		string[] matchStrings;
		string[] fieldStrings;
		matchStrings = data.Split(splitChar1);
		// One element per '|' segment, so the loaded list has as many matches as were saved.
		MatchObject[] matchList = new MatchObject[matchStrings.Length];
		for(int i=0;i<matchStrings.Length;i++){		
			fieldStrings = matchStrings[i].Split(splitChar2);		
			// Fields are matched by position; any beyond the seventh are ignored, and a segment
			// with fewer fields leaves the later members unassigned.
			for(int j=0;j<fieldStrings.Length;j++){			
				if(j == 0){ 
					matchList[i].team1 = gTeamList[int.Parse(fieldStrings[j])];
				}else if (j==1){
					matchList[i].team1Score = int.Parse(fieldStrings[j]);
				}else if(j== 2){ 
					matchList[i].team2 = gTeamList[int.Parse(fieldStrings[j])];
				}else if (j==3){
					matchList[i].team2Score = int.Parse(fieldStrings[j]);
				}else if (j==4){
					matchList[i].whichDay = int.Parse(fieldStrings[j]);
				}else if (j==5){
					matchList[i].whichGroup = int.Parse(fieldStrings[j]);
				}else if (j==6){
					matchList[i].status = int.Parse(fieldStrings[j]);
				}
			}	
		}		
		return matchList;
	}
    /// <summary>
    /// Creates the looping background-music player once: the first call creates jukebox, so every
    /// later call returns at the first check. If clip is null on that first call, jukebox exists
    /// but holds no player; the play and stop methods also return on a null clip, so they never
    /// look it up.
    /// </summary>
    public void AddClipBack()
    {
        if (jukebox != null)
            return;
        if (jukebox == null)
            jukebox = new Hashtable();
        if (clip == null)
            return;
        // The player lives on its own new GameObject, kept across scene loads and stored under the
        // key 'backmusic' that the play and stop methods read.
        obj = new GameObject();
        obj.AddComponent("AudioSource");
        obj.audio.clip = clip;
        obj.audio.loop = true;
        // The source plays at its own volume regardless of AudioListener.volume.
        obj.audio.ignoreListenerVolume = true;
        DontDestroyOnLoad(obj);
        backmusicInitialized = true;
        jukebox.Add("backmusic", obj);
        obj.audio.Play();
        backmusicplaying = true;
        backmusicInitialized = true;
    }

    /// <summary>
    /// Restarts the music from the beginning even if it is already playing, since it skips the
    /// backmusicplaying check. AddClipBack must have run with a clip so that the 'backmusic' entry
    /// exists.
    /// </summary>
    public void PlayClipHard()
    {
        if (clip == null)
            return;
        ((GameObject)jukebox["backmusic"]).audio.Stop();
        ((GameObject)jukebox["backmusic"]).audio.Play();
        backmusicplaying = true;
    }

    /// <summary>
    /// Starts the music only when it is not already marked as playing, so repeated calls do not
    /// restart it.
    /// </summary>
    public void PlayClip()
    {
        if (clip == null)
            return;
        if (backmusicplaying == true)
            return;
        StopClip();
        ((GameObject)jukebox["backmusic"]).audio.Play();
        backmusicplaying = true;
    }

    /// <summary>
    /// Stops the music only when it is marked as playing; backmusicplaying is the sole record of
    /// the source's state, so PlayClip and StopClip act only while it matches.
    /// </summary>
    public void StopClip()
    {
        if (clip == null)
            return;
        if (backmusicplaying != true)
            return;
        ((GameObject)jukebox["backmusic"]).audio.Stop();
        backmusicplaying = false;
    }
	// Update is called once per frame
	void Update () {
	}
	


	/// <summary>
	/// Heading for the current stage; any day below 4, including 0, reads 'Day', and a day above 8
	/// gives an empty string.
	/// </summary>
	public string getGameDayName()
	{
		if(gGameDay <4){
			return ("Day");
		}else if(gGameDay == 4){
			return ("Round of");
		}else if(gGameDay == 5){
			return ("Quarter Finals");
		}else if(gGameDay == 6){
			return ("Semi Finals");
		}else if(gGameDay == 7){
			return ("Third place");
		}else if(gGameDay == 8){
			return ("Finals");
		}
		return("");
	}
	/// <summary>
	/// Number shown after getGameDayName: the day itself on group days, 16 on day 4, and empty for
	/// later rounds whose names carry no number. Day 4 gives 'Round of' and six spaces before 16.
	/// </summary>
	public string getGameDayNameNumber()
	{
		if(gGameDay <4){
			return(""+(gGameDay));
		}else if(gGameDay == 4){
			return( "      "+16);
		}
	
		return("");
	}
	/// <summary>
	/// Same numbers as getGameDayNameNumber but with a single space before 16, for use beside the
	/// lower-case GUI names.
	/// </summary>
	public string getGameDayNameNumberForGUI()
	{
		if(gGameDay <4){
			return(""+(gGameDay));
		}else if(gGameDay == 4){
			return( " "+16);
		}

		return("");
	}
	/// <summary>
	/// Lower-case version of getGameDayName with the same day ranges.
	/// </summary>
	public string getGameDayNameForGUI()
	{
		if(gGameDay <4){
			return("day");
		}else if(gGameDay == 4){
			return ("round of");
		}else if(gGameDay == 5){
			return ("quarter finals");
		}else if(gGameDay == 6){
			return ("semi finals");
		}else if(gGameDay == 7){
			return ("third place");
		}else if(gGameDay == 8){
			return ("finals");
		}
		return("");
	}

	//for the end screen
	public string myTeamRankAsString(bool isAmIEliminated){

		// End-screen text. Before day 7 only an eliminated team gets a message. On day 7, once the
		// third-place match has status 1, the player ranks third or, if eliminated, gets the
		// elimination message; on day 8 the played final gives first or second.
		if(gGameDay <7){
			if(isAmIEliminated == true){
				return("You are eliminated");
			}
		}else if(gGameDay == 7){
			// Only element 0 is checked, since setupFinalsMatchesAnd3rdFinalsMatches creates
			// exactly one third-place match; while it is null or unplayed the text is empty.
			if(g3rdFinalsMatchList != null && g3rdFinalsMatchList[0].status == 1){
				if(isAmIEliminated == true){
					return("You are eliminated");
				}else{
					return ("3");
				}
			}else{
				return("");
			}
			
		}else if(gGameDay == 8){
			// Once the final has status 1, an eliminated player is shown as second and any other
			// as first.
			if(gFinalsMatchList != null && gFinalsMatchList[0].status == 1){
				if(isAmIEliminated == true){
					return("2");
				}else{
					return ("1");
				}
			}else{
				return("");
			}
			
		}
		return("");
	}
	
	/// <summary>
	/// Starts a new championship: rebuilds the 32 teams and the 48 group fixtures, clears all
	/// knockout lists and resets the day to 1 and the end scores to 0. gMyTeamId,
	/// gChampGameContinue and the last match goals are left as they are.
	/// </summary>
	public void resetALLChampData()
	{
		// setTeamLists must run first, because the fixtures take their teams out of gTeamList.
		setTeamLists();
		setupGroupMatches();
		// Knockout lists start null, which amIEliminated and getIfInFinals treat as rounds not yet
		// reached.
		gRound16MatchList = null;
		gQuarterFinalsMatchList = null;
		gSemiFinalsMatchList = null;
		g3rdFinalsMatchList = null;
		gFinalsMatchList = null;
	
		isGameDayToIncreased = false;
		isIamInFinals = false;
		gGameDay = 1;
		myTotalScore = 0;
		goldenWheelBonus = 0;
		goalsScoredScore = 0;
		victoryScore = 0;
		gameBonus = 0;
		
		

	}
	
	
	
	// HERE WE FIND MY OPPONENT FOR THE DAY
	public int findMyOpponentId()
	{
		// Returns the id of today's opponent. Group days also filter by the player's group and the
		// day, because the group list holds three days of fixtures; each knockout list holds a
		// single round, so any entry with the player's team is the match. If no entry holds the
		// player's team, or the day is outside 1 to 8, the result is 0, which is also a valid team
		// id.
		if(gGameDay <= 3){
			//here we look for the game entry with my team in it.
			for(int i=0;i<gGroupMatchList.Length;i++){
				if(gGroupMatchList[i].whichGroup == gTeamList[gMyTeamId].group &&
				   gGroupMatchList[i].whichDay == gGameDay
				){
					if(gGroupMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
					   gGroupMatchList[i].team2.id == gTeamList[gMyTeamId].id){
						// Whichever side is not the player's team is the opponent.
						if(gGroupMatchList[i].team1.id != gTeamList[gMyTeamId].id){
							return gGroupMatchList[i].team1.id;
						}else if(gGroupMatchList[i].team2.id != gTeamList[gMyTeamId].id){
							return gGroupMatchList[i].team2.id;
						}
						
					}
				}
			} // end of for
			
		}else if(gGameDay == 4){
			
			for(int i=0;i<gRound16MatchList.Length;i++){
				if(gRound16MatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   gRound16MatchList[i].team2.id == gTeamList[gMyTeamId].id){
					if(gRound16MatchList[i].team1.id != gTeamList[gMyTeamId].id){
						return gRound16MatchList[i].team1.id;
					}else if(gRound16MatchList[i].team2.id != gTeamList[gMyTeamId].id){
						return gRound16MatchList[i].team2.id;
					}
					
				}
			}
			
		}else if(gGameDay == 5){
			for(int i=0;i<gQuarterFinalsMatchList.Length;i++){
				if(gQuarterFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   gQuarterFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					if(gQuarterFinalsMatchList[i].team1.id != gTeamList[gMyTeamId].id){
						return gQuarterFinalsMatchList[i].team1.id;
					}else if(gQuarterFinalsMatchList[i].team2.id != gTeamList[gMyTeamId].id){
						return gQuarterFinalsMatchList[i].team2.id;
					}
					
				}
			}
			
		}else if(gGameDay == 6){
			
			for(int i=0;i<gSemiFinalsMatchList.Length;i++){
				if(gSemiFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   gSemiFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					if(gSemiFinalsMatchList[i].team1.id != gTeamList[gMyTeamId].id){
						return gSemiFinalsMatchList[i].team1.id;
					}else if(gSemiFinalsMatchList[i].team2.id != gTeamList[gMyTeamId].id){
						return gSemiFinalsMatchList[i].team2.id;
					}
					
				}
			}
			
		}else if(gGameDay == 7){
			
			for(int i=0;i<g3rdFinalsMatchList.Length;i++){
				if(g3rdFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   g3rdFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					if(g3rdFinalsMatchList[i].team1.id != gTeamList[gMyTeamId].id){
						return g3rdFinalsMatchList[i].team1.id;
					}else if(g3rdFinalsMatchList[i].team2.id != gTeamList[gMyTeamId].id){
						return g3rdFinalsMatchList[i].team2.id;
					}
					
				}
			}
			
		}else if(gGameDay == 8){
			
			for(int i=0;i<gFinalsMatchList.Length;i++){
				if(gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   gFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					if(gFinalsMatchList[i].team1.id != gTeamList[gMyTeamId].id){
						return gFinalsMatchList[i].team1.id;
					}else if(gFinalsMatchList[i].team2.id != gTeamList[gMyTeamId].id){
						return gFinalsMatchList[i].team2.id;
					}
					
				}
			}
			
		}

		return 0;
	}
	
	
	
	/// <summary>
	/// True when the player's team is on either side of the final; false while the final has not
	/// been set up.
	/// </summary>
	public bool getIfInFinals()
	{
		
		if(gFinalsMatchList == null){
			return false;
		}
		for(int i=0;i<gFinalsMatchList.Length;i++){
			
			if(	gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
			   gFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
				return true;
				
			}
		}
		
		
		return false;
		
	} // end function
	
	
	
	
	//we call this for te end screen when the champ is over to show the specific var's (1023)
	public bool amIEliminated()
	{
		// Decides elimination by looking one round ahead: on days 3 to 6 the player survives only
		// if their team appears in the next round's list, so this must run after
		// calculateALLMatchScores has built that list. A next-round list that is still null counts
		// as not eliminated. On days 7 and 8 the player's own last result decides, and a draw
		// counts as a loss.
		if(gGameDay < 3){
			return false;
		}else if(gGameDay == 3){
			if(gRound16MatchList == null){
				return false;
			}
			for(int i=0;i<gRound16MatchList.Length;i++){
				
				if(	gRound16MatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   gRound16MatchList[i].team2.id == gTeamList[gMyTeamId].id){
					return false;
					
				}
			}
			
		}else if(gGameDay == 4){
			if(gQuarterFinalsMatchList == null){
				return false;
			}
			for(int i=0;i<gQuarterFinalsMatchList.Length;i++){
				
				if(	gQuarterFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   gQuarterFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					return false;
					
				}
			}
			
		}else if(gGameDay == 5){
			if(gSemiFinalsMatchList == null){
				return false;
			}
			for(int i=0;i<gSemiFinalsMatchList.Length;i++){
				
				if(	gSemiFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   gSemiFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					return false;
					
				}
			}
			
		}else if(gGameDay == 6){
			if(g3rdFinalsMatchList == null){
				return false;
			}
			for(int i=0;i<g3rdFinalsMatchList.Length;i++){
				
				if(	g3rdFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   g3rdFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					return false;
					
				}
			}
			// On day 6 a place in either the third-place match or the final counts as staying in,
			// so both lists are searched.
			if(gFinalsMatchList == null){
				return false;
			}
			for(int i=0;i<gFinalsMatchList.Length;i++){
				
				if(	gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id ||
				   gFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					return false;
					
				}
			}
			
		}else if(gGameDay == 7 || gGameDay == 8){
			if(myMatchGoalScore > opponentMatchGoalScore){
				return false;
			}
		}
		return (true);
	} // end function
	
	
	
	
	
	// HERE IS WHERE WE CALCULATE THE PERFORMANCE
	//so lets say we never played the previous day 
	public void calculateALLMatchScores()
	{
		
		
		// Records the player's result for today and simulates the rest. Days 1 to 3 score that
		// day's group fixtures, and day 3 then draws the round of 16 from the final group tables;
		// days 4 to 6 score the current round and set up the next. Each scorer changes only
		// matches with status 0, so a second call on the same day does not rescore matches already
		// played.
		if(gGameDay <= 3){
			calculateGroupMatchListScores();
		}
		
		
		
		//everyday + 1 is where we set up the winners and put them in the nxt day
		if(gGameDay == 3){
			setupRound16Matches();
		}else if(gGameDay == 4){
			calculateRound16MatchListScores();
			setupQuarterFinalsMatches();
		}else if(gGameDay == 5){
			calculateQuarterFinalsMatchListScores();
			setupSemiFinalsMatches();
		}else if(gGameDay == 6){
			calculateSemiFinalsMatchListScores();
			setupFinalsMatchesAnd3rdFinalsMatches();
			// Cleared first so the flag reflects only the final just built.
			isIamInFinals = false;
			if(getIfInFinals()){
				isIamInFinals = true;
				Debug.Log("isIamInFinals"+isIamInFinals);
			}
			
			Debug.Log("isIamInFinals**************");
		}else if(gGameDay == 7){
			// On day 7 both the third-place match and the final are scored, the player's from the
			// stored goals and the other at random; on day 8 the same calls score only what is
			// still at status 0.
			calculate3rdFinalsMatchListScores();
			calculateFinalsMatchListScores();
		}else if(gGameDay== 8){
			calculate3rdFinalsMatchListScores();
			calculateFinalsMatchListScores();
		}
		
		
		
	}//calculateALLMatchScores
	
	
	
	// HERE WE CALCULATE THE WINNERS AMONGST THE GROUP GAMES
	private void calculateGroupMatchListScores()
	{
		Debug.Log("******************************");
		Debug.Log("calculateGroupMatchListScores");
		Debug.Log("calculateGroupMatchListScores");
		Debug.Log("calculateGroupMatchListScores");
		Debug.Log("----------------------------");
		

		// Only today's unplayed fixtures are touched, so earlier days keep their results and each
		// match adds to the standings once.
		for(int i=0;i<gGroupMatchList.Length;i++){
			if(gGroupMatchList[i].whichDay == gGameDay && gGroupMatchList[i].status == 0){
				if(gGroupMatchList[i].team1.id == gTeamList[gMyTeamId].id || 
				   gGroupMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					//if we are in the list then use that data
					if(gGroupMatchList[i].team1.id == gTeamList[gMyTeamId].id){
						gGroupMatchList[i].team1Score = myMatchGoalScore;
						gGroupMatchList[i].team2Score = opponentMatchGoalScore;
					}else{
						gGroupMatchList[i].team1Score = opponentMatchGoalScore;
						gGroupMatchList[i].team2Score = myMatchGoalScore;
					}
					gGroupMatchList[i].status = 1;
					// on to the next loop			
				}else{
					// Random.Range with integer bounds excludes the upper one, so simulated teams
					// score 0 to 4 goals each.
					gGroupMatchList[i].team1Score = Random.Range(0,5);
					gGroupMatchList[i].team2Score = Random.Range(0,5);
					gGroupMatchList[i].status = 1;
				}
				
				// we dont need to do anyting btw as i am letting g team.id be the real id number 
				
				//THE TEAMS GOALS FOR ARE CALCULATED
				gTeamList[gGroupMatchList[i].team1.id].f += gGroupMatchList[i].team1Score;
				// Standings are written through gTeamList by id, not through team1 or team2, so
				// the totals land in the shared team table that setupRound16Matches ranks. A win
				// gives 3 points and a draw 1 to each side.
				gTeamList[gGroupMatchList[i].team1.id].a += gGroupMatchList[i].team2Score;
				gTeamList[gGroupMatchList[i].team2.id].f += gGroupMatchList[i].team2Score;
				gTeamList[gGroupMatchList[i].team2.id].a += gGroupMatchList[i].team1Score;
				if(gGroupMatchList[i].team1Score > gGroupMatchList[i].team2Score){
					gTeamList[gGroupMatchList[i].team1.id].pts += 3;
					gTeamList[gGroupMatchList[i].team1.id].won ++;
					gTeamList[gGroupMatchList[i].team2.id].lost ++;
				}else if(gGroupMatchList[i].team1Score < gGroupMatchList[i].team2Score){
					gTeamList[gGroupMatchList[i].team2.id].pts += 3;
					gTeamList[gGroupMatchList[i].team2.id].won ++;
					gTeamList[gGroupMatchList[i].team1.id].lost ++;
				}else if(gGroupMatchList[i].team1Score == gGroupMatchList[i].team2Score){
					gTeamList[gGroupMatchList[i].team1.id].pts ++;
					gTeamList[gGroupMatchList[i].team2.id].pts ++;
					gTeamList[gGroupMatchList[i].team1.id].draw ++;
					gTeamList[gGroupMatchList[i].team2.id].draw ++;
				}
				
			}
		} // end of for
		
	}// end function
	
	
	/// <summary>
	/// Rebuilds group standings after a load: first zeroes every team that appears in a played
	/// group match, then adds every played match from days 1 to 3 in day order, with the same 3, 1
	/// and 0 points as calculateGroupMatchListScores. Zeroing first keeps totals from doubling if
	/// this runs more than once.
	/// </summary>
	private void calculateGroupMatchListScoresFromPlayerPrefs()
	{
		Debug.Log("******************************");
		Debug.Log("calculateGroupMatchListScoresFromPlayerPrefs");
		Debug.Log("calculateGroupMatchListScoresFromPlayerPrefs");
		Debug.Log("calculateGroupMatchListScoresFromPlayerPrefs");
		Debug.Log("----------------------------");


		
		//GOT TO SET DAYS TO ZERO FIRST COZE THATS THE STARTING POINT
		for(int i=1;i<=3;i++){
			for(int j=0;j<gGroupMatchList.Length;j++){
				if(gGroupMatchList[j].whichDay == i && gGroupMatchList[j].status == 1){
					
					// we dont need to do anyting btw as i am letting g team.id be the real id number   
					//THE TEAMS GOALS FOR ARE CALCULATED
					gTeamList[gGroupMatchList[j].team1.id].f = 0;
					gTeamList[gGroupMatchList[j].team1.id].a = 0;
					gTeamList[gGroupMatchList[j].team2.id].f = 0;
					gTeamList[gGroupMatchList[j].team2.id].a = 0;
					gTeamList[gGroupMatchList[j].team1.id].pts = 0;
					gTeamList[gGroupMatchList[j].team1.id].won = 0;
					gTeamList[gGroupMatchList[j].team1.id].lost = 0;
					gTeamList[gGroupMatchList[j].team2.id].pts = 0;
					gTeamList[gGroupMatchList[j].team2.id].won = 0;
					gTeamList[gGroupMatchList[j].team2.id].lost = 0;
					gTeamList[gGroupMatchList[j].team1.id].draw = 0;
					gTeamList[gGroupMatchList[j].team2.id].draw = 0;
				}
			} 
		}
		for(int i=1;i<=3;i++){
			for(int j=0;j<gGroupMatchList.Length;j++){
				if(gGroupMatchList[j].whichDay == i && gGroupMatchList[j].status == 1){
					
					
					
					// we dont need to do anyting btw as i am letting g team.id be the real id number   
					//THE TEAMS GOALS FOR ARE CALCULATED
					gTeamList[gGroupMatchList[j].team1.id].f += gGroupMatchList[j].team1Score;
					gTeamList[gGroupMatchList[j].team1.id].a += gGroupMatchList[j].team2Score;
					gTeamList[gGroupMatchList[j].team2.id].f += gGroupMatchList[j].team2Score;
					gTeamList[gGroupMatchList[j].team2.id].a += gGroupMatchList[j].team1Score;
					if(gGroupMatchList[j].team1Score > gGroupMatchList[j].team2Score){
						gTeamList[gGroupMatchList[j].team1.id].pts += 3;
						gTeamList[gGroupMatchList[j].team1.id].won ++;
						gTeamList[gGroupMatchList[j].team2.id].lost ++;
					}else if(gGroupMatchList[j].team1Score < gGroupMatchList[j].team2Score){
						gTeamList[gGroupMatchList[j].team2.id].pts += 3;
						gTeamList[gGroupMatchList[j].team2.id].won ++;
						gTeamList[gGroupMatchList[j].team1.id].lost ++;
					}else if(gGroupMatchList[j].team1Score == gGroupMatchList[j].team2Score){
						gTeamList[gGroupMatchList[j].team1.id].pts ++;
						gTeamList[gGroupMatchList[j].team2.id].pts ++;
						gTeamList[gGroupMatchList[j].team1.id].draw ++;
						gTeamList[gGroupMatchList[j].team2.id].draw ++;
					}
				}
			} 
		}
		
		
		
		
	}// end function
	
	
	//HERE WE CALCULATE WHO GOES TO THE ROUND OF 16
	private void setupRound16Matches()
	{

		//DEFAULT
		gRound16MatchList = new MatchObject[8];
		// For each group 1 to 8 the loop below picks the top two teams by points, then goal
		// difference, and seats them in the bracket; status 0 marks all eight ties unplayed.
		for(int i=0;i<gRound16MatchList.Length;i++){
			gRound16MatchList[i].status = 0;
		}

		//team place holders
		for(int j=1;j<9;j++){
			// The two sentinels start unequal (-2 < -1) so the first team of a group always takes
			// the first slot; after that each team is offered to whichever of the two slots holds
			// fewer points, so the top two come out unordered and are put in order below.
			int tempTeam1Pts = -2;
			// Worked example with points 3, 6, 1, 4 in list order: the first team fills slot 1
			// (3), the second fills slot 2 (6), the third is offered slot 1 because 3 is below 6
			// and loses, and the fourth replaces slot 1 (4). The swap below then makes the 6-point
			// team the winner and the 4-point team runner-up.
			int tempTeam2Pts = -1;
			int whichTeamId1 = -1;
			int whichTeamId2 = -1;
			for(int i=0;i<gTeamList.Length;i++){
				if(gTeamList[i].group == j){
					//each team gets evaluated so that we end up with the top 2 teams per group
					//this sorts the storage of temp team1Pts and team1 for each team iteration
					if(tempTeam1Pts < tempTeam2Pts){// so get the 1st place
						//sorts the first team stuff
						if(gTeamList[i].pts > tempTeam1Pts){
							whichTeamId1 = i;
							tempTeam1Pts = gTeamList[i].pts;
						}else if(gTeamList[i].pts == tempTeam1Pts){// we have two equal so do a GD compare
							
							// On equal points the later team takes the slot when its goal
							// difference is equal or greater, so exact ties go to the team further
							// down gTeamList.
							int thisTeamGd = gTeamList[i].f - gTeamList[i].a;
							int previousTeamGd = gTeamList[whichTeamId1].f - gTeamList[whichTeamId1].a;
							if(thisTeamGd >= previousTeamGd ){
								whichTeamId1 = i;
								tempTeam1Pts = gTeamList[i].pts;
							}
						}
					}else if(gTeamList[i].pts > tempTeam2Pts){//this sorts the second team stuff
						whichTeamId2 = i;
						tempTeam2Pts = gTeamList[i].pts;
					}else if(gTeamList[i].pts == tempTeam2Pts){// we have two equal so do a GD compare
						
						int thisTeamGd = gTeamList[i].f - gTeamList[i].a;
						int previousTeamGd = gTeamList[whichTeamId2].f - gTeamList[whichTeamId2].a;
						if(thisTeamGd >= previousTeamGd ){
							whichTeamId2 = i;
							tempTeam2Pts = gTeamList[i].pts;
						}
					}
				}//if
			}//for
			// The one ahead (more points, then goal difference, then list order, as the group
			// table ranks) becomes the group winner.
			TeamObject p1 = gTeamList[whichTeamId1], p2 = gTeamList[whichTeamId2];
			if(p2.pts > p1.pts || (p2.pts == p1.pts && (p2.f - p2.a > p1.f - p1.a || (p2.f - p2.a == p1.f - p1.a && whichTeamId2 < whichTeamId1)))){
				int swapId = whichTeamId1; whichTeamId1 = whichTeamId2; whichTeamId2 = swapId;
			}
			
			// Match k pairs the winner of group k+1 with the runner-up of group 8-k, so match 0 is
			// group 1's winner against group 8's runner-up and match 7 is group 8's winner against
			// group 1's runner-up.
			gRound16MatchList[(j-1)].team1 = gTeamList[whichTeamId1];
			gRound16MatchList[(gRound16MatchList.Length-j)].team2 = gTeamList[whichTeamId2]; // e.g 7 = 8 - j where j=1
			
		}// for
		
	}// function
	
	
	
	
	
	// HERE WE CALCULATE THE WINNERS AMONGST THE ROUND OF 16 GAMES
	private void calculateRound16MatchListScores()
	{
		
		
		// Scores each unplayed round-of-16 tie: the player's tie from the stored goals, oriented
		// to the side the player's team is on, the others with random goals. No standings are kept
		// in knockout rounds.
		for(int i=0;i<gRound16MatchList.Length;i++){
			if(gRound16MatchList[i].status == 0){
				if(gRound16MatchList[i].team1.id == gTeamList[gMyTeamId].id || 
				   gRound16MatchList[i].team2.id == gTeamList[gMyTeamId].id){
					//if we are in the list then use that data
					if(gRound16MatchList[i].team1.id == gTeamList[gMyTeamId].id){
						gRound16MatchList[i].team1Score = myMatchGoalScore;
						gRound16MatchList[i].team2Score = opponentMatchGoalScore;
					}else{
						gRound16MatchList[i].team1Score = opponentMatchGoalScore;
						gRound16MatchList[i].team2Score = myMatchGoalScore;
					}
					gRound16MatchList[i].status = 1;
					// on to the next loop			
				}else{
					gRound16MatchList[i].team1Score = Random.Range(0,5);
					gRound16MatchList[i].team2Score = Random.Range(0,5);
					gRound16MatchList[i].status = 1;
				}
			}
		} // end of for
		
		
		
	}// end function
	
	
	
	/// <summary>
	/// Quarter final i pairs the winners of round-of-16 ties 2i and 2i+1, so quarter final 0 joins
	/// ties 0 and 1 and neighbouring ties stay together.
	/// </summary>
	private void setupQuarterFinalsMatches()
	{
		
		
		//default
		gQuarterFinalsMatchList = new MatchObject[4];
		for(int i=0;i<gQuarterFinalsMatchList.Length;i++){
			gQuarterFinalsMatchList[i].status = 0;
		}
		//find the winner according to the team1 < team2
		for(int i=0;i<gQuarterFinalsMatchList.Length;i++){
			// Team1 advances only with strictly more goals; a draw such as 2 to 2 sends team2
			// through. Every knockout setup uses the same rule.
			if((gRound16MatchList[i*2].team1Score)>(gRound16MatchList[i*2].team2Score)){
				gQuarterFinalsMatchList[i].team1 = gRound16MatchList[i*2].team1;
			}else{
				gQuarterFinalsMatchList[i].team1 = gRound16MatchList[i*2].team2;
			}
			
			if((gRound16MatchList[(i*2+1)].team1Score)>(gRound16MatchList[(i*2+1)].team2Score)){
				gQuarterFinalsMatchList[i].team2 = gRound16MatchList[(i*2+1)].team1;
			}else{
				gQuarterFinalsMatchList[i].team2 = gRound16MatchList[(i*2+1)].team2;
			}
			
		}
		
	}// function
	
	
	
	
	
	/// <summary>
	/// Same scoring rule as calculateRound16MatchListScores, applied to the four quarter finals.
	/// </summary>
	private void calculateQuarterFinalsMatchListScores()
	{
		
		
		for(int i=0;i<gQuarterFinalsMatchList.Length;i++){
			if(gQuarterFinalsMatchList[i].status == 0){
				if(gQuarterFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || 
				   gQuarterFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					//if we are in the list then use that data
					if(gQuarterFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id){
						gQuarterFinalsMatchList[i].team1Score = myMatchGoalScore;
						gQuarterFinalsMatchList[i].team2Score = opponentMatchGoalScore;
					}else{
						gQuarterFinalsMatchList[i].team1Score = opponentMatchGoalScore;
						gQuarterFinalsMatchList[i].team2Score = myMatchGoalScore;
					}
					gQuarterFinalsMatchList[i].status = 1;
					// on to the next loop			
				}else{
					gQuarterFinalsMatchList[i].team1Score = Random.Range(0,5);
					gQuarterFinalsMatchList[i].team2Score = Random.Range(0,5);
					gQuarterFinalsMatchList[i].status = 1;
				}
			}
		} // end of for
		
		
		
	}// end function
	
	
	
	
	
	/// <summary>
	/// Semi final i joins the winners of quarter finals 2i and 2i+1, again with a draw sending
	/// team2 through.
	/// </summary>
	private void setupSemiFinalsMatches()
	{

		//default
		gSemiFinalsMatchList = new MatchObject[2];
		for(int i=0;i<gSemiFinalsMatchList.Length;i++){
			gSemiFinalsMatchList[i].status = 0;
		}
		//find the winner according to the team1 < team2
		for(int i=0;i<gSemiFinalsMatchList.Length;i++){
			if((gQuarterFinalsMatchList[i*2].team1Score)>(gQuarterFinalsMatchList[i*2].team2Score)){
				gSemiFinalsMatchList[i].team1 = gQuarterFinalsMatchList[i*2].team1;
			}else{
				gSemiFinalsMatchList[i].team1 = gQuarterFinalsMatchList[i*2].team2;
			}
			if((gQuarterFinalsMatchList[(i*2+1)].team1Score)>(gQuarterFinalsMatchList[(i*2+1)].team2Score)){
				gSemiFinalsMatchList[i].team2 = gQuarterFinalsMatchList[(i*2+1)].team1;
			}else{
				gSemiFinalsMatchList[i].team2 = gQuarterFinalsMatchList[(i*2+1)].team2;
			}
			
		}
		
	}// function
	
	
	
	
	// HERE WE CALCULATE THE WINNERS AMONGST THE SEMI FINALS GAMES
	private void calculateSemiFinalsMatchListScores()
	{
		
		
		// Scores the two semi finals; their results decide both the final and the third-place
		// match.
		for(int i=0;i<gSemiFinalsMatchList.Length;i++){
			if(gSemiFinalsMatchList[i].status == 0){
				if(gSemiFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || 
				   gSemiFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					//if we are in the list then use that data
					if(gSemiFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id){
						gSemiFinalsMatchList[i].team1Score = myMatchGoalScore;
						gSemiFinalsMatchList[i].team2Score = opponentMatchGoalScore;
					}else{
						gSemiFinalsMatchList[i].team1Score = opponentMatchGoalScore;
						gSemiFinalsMatchList[i].team2Score = myMatchGoalScore;
					}
					gSemiFinalsMatchList[i].status = 1;
					// on to the next loop			
				}else{
					gSemiFinalsMatchList[i].team1Score = Random.Range(0,5);
					gSemiFinalsMatchList[i].team2Score = Random.Range(0,5);
					gSemiFinalsMatchList[i].status = 1;
				}
			}
		} // end of for
		
		
		
	}// end function
	
	
	
	
	// HERE WE CALCULATE THE WINNERS AMONGST THE FINALS GAMES
	private void calculateFinalsMatchListScores()
	{
		
		// Scores the single final from the player's goals if the player's team is in it, otherwise
		// at random; only a status 0 entry changes.
		for(int i=0;i<gFinalsMatchList.Length;i++){
			if(gFinalsMatchList[i].status == 0){
				if(gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || 
				   gFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					//if we are in the list then use that data
					if(gFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id){
						gFinalsMatchList[i].team1Score = myMatchGoalScore;
						gFinalsMatchList[i].team2Score = opponentMatchGoalScore;
					}else{
						gFinalsMatchList[i].team1Score = opponentMatchGoalScore;
						gFinalsMatchList[i].team2Score = myMatchGoalScore;
					}
					gFinalsMatchList[i].status = 1;
					// on to the next loop			
				}else{
					gFinalsMatchList[i].team1Score = Random.Range(0,5);
					gFinalsMatchList[i].team2Score = Random.Range(0,5);
					gFinalsMatchList[i].status = 1;
				}
			}
		} // end of for
		
		
		
	}// end function
	
	
	/// <summary>
	/// Same rule for the single third-place match.
	/// </summary>
	private void calculate3rdFinalsMatchListScores()
	{
		

		for(int i=0;i<g3rdFinalsMatchList.Length;i++){
			if(g3rdFinalsMatchList[i].status == 0){
				if(g3rdFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id || 
				   g3rdFinalsMatchList[i].team2.id == gTeamList[gMyTeamId].id){
					//if we are in the list then use that data
					if(g3rdFinalsMatchList[i].team1.id == gTeamList[gMyTeamId].id){
						g3rdFinalsMatchList[i].team1Score = myMatchGoalScore;
						g3rdFinalsMatchList[i].team2Score = opponentMatchGoalScore;
					}else{
						g3rdFinalsMatchList[i].team1Score = opponentMatchGoalScore;
						g3rdFinalsMatchList[i].team2Score = myMatchGoalScore;
					}
					g3rdFinalsMatchList[i].status = 1;
					// on to the next loop			
				}else{
					g3rdFinalsMatchList[i].team1Score = Random.Range(0,5);
					g3rdFinalsMatchList[i].team2Score = Random.Range(0,5);
					g3rdFinalsMatchList[i].status = 1;
				}
			}
		} // end of for
		
		
		
	}// end function
	
	
	
	/// <summary>
	/// Builds the final from the two semi-final winners and the third-place match from the two
	/// losers, with semi final 0's team in team1 of both. A drawn semi puts its team2 in the final
	/// and its team1 in the third-place match.
	/// </summary>
	private void setupFinalsMatchesAnd3rdFinalsMatches()
	{
		
		
		//default
		gFinalsMatchList = new MatchObject[1];
		g3rdFinalsMatchList = new MatchObject[1];
		for(int i=0;i<gFinalsMatchList.Length;i++){
			gFinalsMatchList[i].status = 0;
			g3rdFinalsMatchList[i].status = 0;
		}
		//find the winner according to the team1 < team2
		for(int i=0;i<gFinalsMatchList.Length;i++){
			// The loop runs once with i at 0, so this reads semi final 0 and the block below semi
			// final 1.
			if((gSemiFinalsMatchList[i*2].team1Score)>(gSemiFinalsMatchList[i*2].team2Score)){
				gFinalsMatchList[i].team1 = gSemiFinalsMatchList[i*2].team1;
				g3rdFinalsMatchList[i].team1 = gSemiFinalsMatchList[i*2].team2;
			}else{
				gFinalsMatchList[i].team1 = gSemiFinalsMatchList[i*2].team2;
				g3rdFinalsMatchList[i].team1 = gSemiFinalsMatchList[i*2].team1;
			}
			
			
			
			if((gSemiFinalsMatchList[(i*2+1)].team1Score)>(gSemiFinalsMatchList[(i*2+1)].team2Score)){
				gFinalsMatchList[i].team2 = gSemiFinalsMatchList[(i*2+1)].team1;
				g3rdFinalsMatchList[i].team2 = gSemiFinalsMatchList[(i*2+1)].team2;
			}else{
				gFinalsMatchList[i].team2 = gSemiFinalsMatchList[(i*2+1)].team2;
				g3rdFinalsMatchList[i].team2 = gSemiFinalsMatchList[(i*2+1)].team1;
			}
			
		}
		
	}// function
	
	
	
	// HERE WE SETUP THE ARRAY'S WITH THE TEAM INFO
	private void setTeamLists()
	{
		// Thirty-two teams in eight groups of four; each id equals its array index, which every
		// gTeamList[x.id] lookup depends on, and setupRound16Matches expects every group from 1 to
		// 8 to have entries.
		gTeamList = new TeamObject[32];
		
		
		gTeamList[0].longName = "ARGENTINA";
		gTeamList[0].group = 3;
		gTeamList[0].id = 0;
		
		
		gTeamList[1].longName = "AUSTRALIA";
		gTeamList[1].group = 2;
		gTeamList[1].id = 1;
		
		gTeamList[2].longName = "AUSTRIA";
		gTeamList[2].group = 4;
		gTeamList[2].id = 2;
		
		gTeamList[3].longName = "BRAZIL";
		gTeamList[3].group = 7;
		gTeamList[3].id = 3;
		
		gTeamList[4].longName = "CAMEROON";
		gTeamList[4].group = 5;
		gTeamList[4].id = 4;
		
		gTeamList[5].longName = "CHILE";
		gTeamList[5].group = 8;
		gTeamList[5].id = 5;
		
		gTeamList[6].longName = "CZECH REP";
		gTeamList[6].group = 7;
		gTeamList[6].id = 6;
		
		gTeamList[7].longName = "DENMARK";
		gTeamList[7].group = 5;
		gTeamList[7].id = 7;
		
		gTeamList[8].longName = "ENGLAND";
		gTeamList[8].group = 3;
		gTeamList[8].id = 8;
		
		gTeamList[9].longName = "FRANCE";
		gTeamList[9].group = 1;
		gTeamList[9].id = 9;
		
		gTeamList[10].longName = "GERMANY";
		gTeamList[10].group = 4;
		gTeamList[10].id = 10;
		
		gTeamList[11].longName = "GHANA";
		gTeamList[11].group = 4;
		gTeamList[11].id = 11;
		
		gTeamList[12].longName = "GREECE";
		gTeamList[12].group = 2;
		gTeamList[12].id = 12;		
		
		gTeamList[13].longName = "CHINA";
		gTeamList[13].group = 8;
		gTeamList[13].id = 13;
		
		gTeamList[14].longName = "ISRAEL";
		gTeamList[14].group = 6;
		gTeamList[14].id = 14;
		
		gTeamList[15].longName = "ITALY";
		gTeamList[15].group = 5;
		gTeamList[15].id = 15;
		
		gTeamList[16].longName = "JAPAN";
		gTeamList[16].group = 7;
		gTeamList[16].id = 16;
		
		gTeamList[17].longName = "SOUTH KOREA";
		gTeamList[17].group = 2;
		gTeamList[17].id = 17;		
		
		gTeamList[18].longName = "MEXICO";
		gTeamList[18].group = 1;
		gTeamList[18].id = 18;
		
		gTeamList[19].longName = "NETHERLANDS";
		gTeamList[19].group = 5;
		gTeamList[19].id = 19;
		
		gTeamList[20].longName = "NORWAY";
		gTeamList[20].group = 6;
		gTeamList[20].id = 20;
		
		gTeamList[21].longName = "PORTUGAL";
		gTeamList[21].group = 2;
		gTeamList[21].id = 21;
		
		gTeamList[22].longName = "RUSSIA";
		gTeamList[22].group = 6;
		gTeamList[22].id = 22;
		
		gTeamList[23].longName = "SAUDI ARABIA";
		gTeamList[23].group = 7;
		gTeamList[23].id = 23;
		
		gTeamList[24].longName = "SERBIA";
		gTeamList[24].group = 4;
		gTeamList[24].id = 24;
		
		gTeamList[25].longName = "SOUTH AFRICA";
		gTeamList[25].group = 6;
		gTeamList[25].id = 25;
		
		gTeamList[26].longName = "SPAIN";
		gTeamList[26].group = 3;
		gTeamList[26].id = 26;
		
		gTeamList[27].longName = "SWEDEN";
		gTeamList[27].group = 1;
		gTeamList[27].id = 27;
		
		gTeamList[28].longName = "SWITZERLAND";
		gTeamList[28].group = 8;
		gTeamList[28].id = 28;
		
		gTeamList[29].longName = "TURKEY";
		gTeamList[29].group = 8;
		gTeamList[29].id = 29;		
		
		gTeamList[30].longName = "URUGUAY";
		gTeamList[30].group = 1;
		gTeamList[30].id = 30;
		
		gTeamList[31].longName = "USA";
		gTeamList[31].group = 3;
		gTeamList[31].id = 31;				
		
	}//setTeamLists
	
	
	// HERE WE SETUP THE ARRAY'S WITH THE GAME INFO
	private void setupGroupMatches()
	{
		// Each group gets six fixtures in consecutive slots, group g at 6(g-1) to 6g-1, two per
		// day, so every team plays once a day and meets each group rival once over days 1 to 3.
		gGroupMatchList = new MatchObject[48];
		
		for(int i=0;i<gGroupMatchList.Length;i++){
			gGroupMatchList[i].status = 0;
		}
		
		// whichGroup must equal the teams' own group, because findMyOpponentId filters fixtures by
		// gTeamList[gMyTeamId].group.
		gGroupMatchList[0].team1 = gTeamList[27];
		gGroupMatchList[0].team2 = gTeamList[18];
		gGroupMatchList[0].whichGroup = 1;
		gGroupMatchList[0].whichDay = 1;
		
		gGroupMatchList[1].team1 = gTeamList[30];
		gGroupMatchList[1].team2 = gTeamList[9];
		gGroupMatchList[1].whichGroup = 1;
		gGroupMatchList[1].whichDay = 1;
		
		
		//day 2
		gGroupMatchList[2].team1 = gTeamList[27];
		gGroupMatchList[2].team2 = gTeamList[30];
		gGroupMatchList[2].whichGroup = 1;
		gGroupMatchList[2].whichDay = 2;
		
		gGroupMatchList[3].team1 = gTeamList[9];
		gGroupMatchList[3].team2 = gTeamList[18];
		gGroupMatchList[3].whichGroup = 1;
		gGroupMatchList[3].whichDay = 2;
		
		//day 3
		gGroupMatchList[4].team1 = gTeamList[18];
		gGroupMatchList[4].team2 = gTeamList[30];
		gGroupMatchList[4].whichGroup = 1;
		gGroupMatchList[4].whichDay = 3;
		
		gGroupMatchList[5].team1 = gTeamList[9];
		gGroupMatchList[5].team2 = gTeamList[27];
		gGroupMatchList[5].whichGroup = 1;
		gGroupMatchList[5].whichDay = 3;
		
		
		
		
		//GROUP 2
		//day 1
		gGroupMatchList[6].team1 = gTeamList[1];
		gGroupMatchList[6].team2 = gTeamList[21];
		gGroupMatchList[6].whichGroup = 2;
		gGroupMatchList[6].whichDay = 1;
		
		gGroupMatchList[7].team1 = gTeamList[17];
		gGroupMatchList[7].team2 = gTeamList[12];
		gGroupMatchList[7].whichGroup = 2;
		gGroupMatchList[7].whichDay = 1;
		
		//day 2
		gGroupMatchList[8].team1 = gTeamList[12];
		gGroupMatchList[8].team2 = gTeamList[21];
		gGroupMatchList[8].whichGroup = 2;
		gGroupMatchList[8].whichDay = 2;
		
		gGroupMatchList[9].team1 = gTeamList[1];
		gGroupMatchList[9].team2 = gTeamList[17];
		gGroupMatchList[9].whichGroup = 2;
		gGroupMatchList[9].whichDay = 2;
		
		//day 3
		gGroupMatchList[10].team1 = gTeamList[21];
		gGroupMatchList[10].team2 = gTeamList[17];
		gGroupMatchList[10].whichGroup = 2;
		gGroupMatchList[10].whichDay = 3;
		
		gGroupMatchList[11].team1 = gTeamList[12];
		gGroupMatchList[11].team2 = gTeamList[1];
		gGroupMatchList[11].whichGroup = 2;
		gGroupMatchList[11].whichDay = 3;
		
		
		//GROUP 3
		//day 1
		gGroupMatchList[12].team1 = gTeamList[8];
		gGroupMatchList[12].team2 = gTeamList[31];
		gGroupMatchList[12].whichGroup = 3;
		gGroupMatchList[12].whichDay = 1;
		
		gGroupMatchList[13].team1 = gTeamList[0];
		gGroupMatchList[13].team2 = gTeamList[26];
		gGroupMatchList[13].whichGroup = 3;
		gGroupMatchList[13].whichDay = 1;
		
		//day 2	
		gGroupMatchList[14].team1 = gTeamList[26];
		gGroupMatchList[14].team2 = gTeamList[31];
		gGroupMatchList[14].whichGroup = 3;
		gGroupMatchList[14].whichDay = 2;
		
		gGroupMatchList[15].team1 = gTeamList[8];
		gGroupMatchList[15].team2 = gTeamList[0];
		gGroupMatchList[15].whichGroup = 3;
		gGroupMatchList[15].whichDay = 2;	
		
		//day 3
		gGroupMatchList[16].team1 = gTeamList[26];
		gGroupMatchList[16].team2 = gTeamList[8];
		gGroupMatchList[16].whichGroup = 3;
		gGroupMatchList[16].whichDay = 3;
		
		gGroupMatchList[17].team1 = gTeamList[31];
		gGroupMatchList[17].team2 = gTeamList[0];
		gGroupMatchList[17].whichGroup = 3;
		gGroupMatchList[17].whichDay = 3;	
		
		//GROUP 4
		//day 1
		gGroupMatchList[18].team1 = gTeamList[10];
		gGroupMatchList[18].team2 = gTeamList[2];
		gGroupMatchList[18].whichGroup = 4;
		gGroupMatchList[18].whichDay = 1;
		
		gGroupMatchList[19].team1 = gTeamList[24];
		gGroupMatchList[19].team2 = gTeamList[11];
		gGroupMatchList[19].whichGroup = 4;
		gGroupMatchList[19].whichDay = 1;
		
		//day 2	
		gGroupMatchList[20].team1 = gTeamList[10];
		gGroupMatchList[20].team2 = gTeamList[24];
		gGroupMatchList[20].whichGroup = 4;
		gGroupMatchList[20].whichDay = 2;
		
		gGroupMatchList[21].team1 = gTeamList[11];
		gGroupMatchList[21].team2 = gTeamList[2];
		gGroupMatchList[21].whichGroup = 4;
		gGroupMatchList[21].whichDay = 2;
		
		//day 3
		gGroupMatchList[22].team1 = gTeamList[11];
		gGroupMatchList[22].team2 = gTeamList[10];
		gGroupMatchList[22].whichGroup = 4;
		gGroupMatchList[22].whichDay = 3;
		
		gGroupMatchList[23].team1 = gTeamList[2];
		gGroupMatchList[23].team2 = gTeamList[24];
		gGroupMatchList[23].whichGroup = 4;
		gGroupMatchList[23].whichDay = 3;	
		
		//GROUP 5
		//day 1
		gGroupMatchList[24].team1 = gTeamList[19];
		gGroupMatchList[24].team2 = gTeamList[7];
		gGroupMatchList[24].whichGroup = 5;
		gGroupMatchList[24].whichDay = 1;
		
		gGroupMatchList[25].team1 = gTeamList[15];
		gGroupMatchList[25].team2 = gTeamList[4];
		gGroupMatchList[25].whichGroup = 5;
		gGroupMatchList[25].whichDay = 1;
		
		//day 2	
		gGroupMatchList[26].team1 = gTeamList[19];
		gGroupMatchList[26].team2 = gTeamList[15];
		gGroupMatchList[26].whichGroup = 5;
		gGroupMatchList[26].whichDay = 2;
		
		gGroupMatchList[27].team1 = gTeamList[4];
		gGroupMatchList[27].team2 = gTeamList[7];
		gGroupMatchList[27].whichGroup = 5;
		gGroupMatchList[27].whichDay = 2;
		
		//day 3
		gGroupMatchList[28].team1 = gTeamList[7];
		gGroupMatchList[28].team2 = gTeamList[15];
		gGroupMatchList[28].whichGroup = 5;
		gGroupMatchList[28].whichDay = 3;
		
		gGroupMatchList[29].team1 = gTeamList[4];
		gGroupMatchList[29].team2 = gTeamList[19];
		gGroupMatchList[29].whichGroup = 5;
		gGroupMatchList[29].whichDay = 3;	
		
		//GROUP 6
		//day 1
		gGroupMatchList[30].team1 = gTeamList[14];
		gGroupMatchList[30].team2 = gTeamList[22];
		gGroupMatchList[30].whichGroup = 6;
		gGroupMatchList[30].whichDay = 1;
		
		gGroupMatchList[31].team1 = gTeamList[20];
		gGroupMatchList[31].team2 = gTeamList[25];
		gGroupMatchList[31].whichGroup = 6;
		gGroupMatchList[31].whichDay = 1;
		
		//day 2	
		gGroupMatchList[32].team1 = gTeamList[25];
		gGroupMatchList[32].team2 = gTeamList[22];
		gGroupMatchList[32].whichGroup = 6;
		gGroupMatchList[32].whichDay = 2;
		
		gGroupMatchList[33].team1 = gTeamList[14];
		gGroupMatchList[33].team2 = gTeamList[20];
		gGroupMatchList[33].whichGroup = 6;
		gGroupMatchList[33].whichDay = 2;
		
		//day 3
		gGroupMatchList[34].team1 = gTeamList[25];
		gGroupMatchList[34].team2 = gTeamList[14];
		gGroupMatchList[34].whichGroup = 6;
		gGroupMatchList[34].whichDay = 3;
		
		gGroupMatchList[35].team1 = gTeamList[22];
		gGroupMatchList[35].team2 = gTeamList[20];
		gGroupMatchList[35].whichGroup = 6;
		gGroupMatchList[35].whichDay = 3;	
		
		//GROUP 7
		//day 1
		gGroupMatchList[36].team1 = gTeamList[6];
		gGroupMatchList[36].team2 = gTeamList[23];
		gGroupMatchList[36].whichGroup = 7;
		gGroupMatchList[36].whichDay = 1;
		
		gGroupMatchList[37].team1 = gTeamList[3];
		gGroupMatchList[37].team2 = gTeamList[16];
		gGroupMatchList[37].whichGroup = 7;
		gGroupMatchList[37].whichDay = 1;
		
		//day 2	
		gGroupMatchList[38].team1 = gTeamList[3];
		gGroupMatchList[38].team2 = gTeamList[6];
		gGroupMatchList[38].whichGroup = 7;
		gGroupMatchList[38].whichDay = 2;
		
		gGroupMatchList[39].team1 = gTeamList[23];
		gGroupMatchList[39].team2 = gTeamList[16];
		gGroupMatchList[39].whichGroup = 7;
		gGroupMatchList[39].whichDay = 2;
		
		//day 3
		gGroupMatchList[40].team1 = gTeamList[23];
		gGroupMatchList[40].team2 = gTeamList[3];
		gGroupMatchList[40].whichGroup = 7;
		gGroupMatchList[40].whichDay = 3;
		
		gGroupMatchList[41].team1 = gTeamList[16];
		gGroupMatchList[41].team2 = gTeamList[6];
		gGroupMatchList[41].whichGroup = 7;
		gGroupMatchList[41].whichDay = 3;	
		
		
		
		//GROUP 8
		//day 1
		gGroupMatchList[42].team1 = gTeamList[13];
		gGroupMatchList[42].team2 = gTeamList[5];
		gGroupMatchList[42].whichGroup = 8;
		gGroupMatchList[42].whichDay = 1;
		
		gGroupMatchList[43].team1 = gTeamList[28];
		gGroupMatchList[43].team2 = gTeamList[29];
		gGroupMatchList[43].whichGroup = 8;
		gGroupMatchList[43].whichDay = 1;
		
		//day 2	
		gGroupMatchList[44].team1 = gTeamList[5];
		gGroupMatchList[44].team2 = gTeamList[29];
		gGroupMatchList[44].whichGroup = 8;
		gGroupMatchList[44].whichDay = 2;
		
		gGroupMatchList[45].team1 = gTeamList[28];
		gGroupMatchList[45].team2 = gTeamList[13];
		gGroupMatchList[45].whichGroup = 8;
		gGroupMatchList[45].whichDay = 2;
		
		//day 3
		gGroupMatchList[46].team1 = gTeamList[5];
		gGroupMatchList[46].team2 = gTeamList[28];
		gGroupMatchList[46].whichGroup = 8;
		gGroupMatchList[46].whichDay = 3;
		
		gGroupMatchList[47].team1 = gTeamList[29];
		gGroupMatchList[47].team2 = gTeamList[13];
		gGroupMatchList[47].whichGroup = 8;
		gGroupMatchList[47].whichDay = 3;
	} //function
	
}
