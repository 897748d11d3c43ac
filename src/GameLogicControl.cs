/*
 * Runs a match as a state machine that advances on every physics step through starting, running
 * and finished, plus the over and won end states, switching on gameStatus. Start finds the scene's
 * HUD, ads, ball, globals, replay, car changer and camera components by type, and every later step
 * uses them. Goals arrive from outside through isGoalScored and gameGoalScoredTime, which drive a
 * timed sequence that stops the recording, resets the field and plays a replay. After each
 * finished round a pause leads to the next round or to matchFinished, which loads a results scene
 * chosen by game type.
 */
using UnityEngine;

public class GameLogicControl : MonoBehaviour
{

	// Game state definitions
	public static int GAME_STARTING = 0;
	public static int GAME_RUNNING = 1;
	public static int GAME_FINISHED = 2;
	public static int GAME_OVER = 3;
	public static int GAME_WON = 4;
	//Status of the game
	public int gameStatus;
    public int gameRound = 1;
	//The current time of the game
	public float gameFinishTime;
	//Time flag
	public float gameStartTime;
	public float gameRoundInterval = 185f;
    public int maxGameRound = 10;
    public float gameOverFinishTime;
	public bool isGoalScored;
	public float gameGoalScoredTime;
	public bool isMyTeamScoredGoal;
    public bool isOppTeamScoredGoal;
	//Reference to the global variables
	GameHUD gameHUD;
	GameGlobals gameGlobals;
	//Reference to ball
	JBallInitScript ballScript;
	//Reference to the cars
	public JCarFlagScript[] myjeeps;
	public JCarFlagScript[] oppjeeps;
 	//Reference to the replay controller
	GameReplayController gameReplayController;
	JCarCameraController jCarCameraController;
	public bool isToDriveCar;
	//Reference to the car changer
	CarChanger carChanger;
	//Reference to the Ads Util
	AdsUtil adsUtil;

	// Game state initializer
	void Start()
	{
		gameStatus = GAME_STARTING;
		gameStartTime = Time.time;
		gameHUD = (GameHUD)FindObjectOfType(typeof(GameHUD));
        adsUtil = (AdsUtil)FindObjectOfType(typeof(AdsUtil));
		ballScript = (JBallInitScript)FindObjectOfType(typeof(JBallInitScript));
        gameRound = 1;
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		gameReplayController = (GameReplayController)FindObjectOfType(typeof(GameReplayController));
		carChanger = (CarChanger)FindObjectOfType(typeof(CarChanger));
		jCarCameraController = (JCarCameraController)FindObjectOfType(typeof(JCarCameraController));
        // Only two regular rounds are played, whatever the inspector value says;
        // controlIfGoldenGoalHalfToBePlayed may raise this to 3.
        maxGameRound = 2;
        gameGlobals.isGoldenGoalPlaying = false;
        gameGlobals.StopClip();
        adsUtil.showAds();
        adsUtil.requestInterstital();

	}

	// Game state loop
	void FixedUpdate()
	{
		if ( gameStatus == GAME_STARTING )
		{
            //Wait the first 3 seconds before driving
            if (Time.time - gameStartTime > 3) {
                gameStatus = GAME_RUNNING;
				isToDriveCar = true;
                gameReplayController.initializeAndStartRecord();
			}
		}
		else if ( gameStatus == GAME_RUNNING )
		{
            if (isGoalScored) {
                // Timeline after a goal, measured from gameGoalScoredTime: recording stops between
                // 2 and 3 s, the ball and cars reset and the replay starts between 3 and 5 s, and
                // play resumes after 5 s. Clearing isToDriveCar makes the reset run only once.
                if (Time.time - gameGoalScoredTime > 2 && Time.time - gameGoalScoredTime < 3)
                {
                    gameReplayController.stopRecord();
                }
                if (Time.time - gameGoalScoredTime > 3 && Time.time - gameGoalScoredTime < 5 && isToDriveCar)
                {
					ballScript.restartBall ();
					resetCars ();
					isToDriveCar = false;

                    gameReplayController.replayPreviousRecord(true);
                }
            }

			// In a golden-goal round the goal ends the round at once; otherwise driving resumes
			// and a fresh recording begins.
			if (!isToDriveCar && Time.time - gameGoalScoredTime > 5) {

				if(gameGlobals.isGoldenGoalPlaying){ //need to stop
					isToDriveCar = false;
					gameStatus = GAME_FINISHED;
					if (adsUtil.isInterstitalReady()) {
						adsUtil.displayInterstital();
					}
				}else{			
					isToDriveCar = true;
					isGoalScored = false;
					//new turn
					gameReplayController.initializeAndStartRecord();
				}
			}

            adjustTime();
			// A round ends once the clock passes gameRoundInterval (185 s by default), but not
			// while a goal sequence is pending, and never in a golden-goal round, which runs until
			// a goal.
			if (!isGoalScored && !gameGlobals.isGoldenGoalPlaying && gameFinishTime > gameRoundInterval) {
				isToDriveCar = false;
				gameStatus = GAME_FINISHED;
				if (adsUtil.isInterstitalReady()) {
					adsUtil.displayInterstital();
				}
			}

		}
		else if ( gameFinishTime == 0 && gameStatus == GAME_FINISHED )
		{
			gameFinishTime = Time.time - gameStartTime;
		}
		else if ( gameStatus == GAME_FINISHED )
		{
            // Waits 6 seconds after the round ended, since gameFinishTime holds the round's length
            // measured from gameStartTime.
            if (Time.time - gameStartTime > 6 + gameFinishTime)
            {
				//new round
				gameRound++;

				// After the second round gameRound is 3 here, so the golden-goal check runs once.
				if(gameRound == 3){
					controlIfGoldenGoalHalfToBePlayed();
				}

                //condition to start new round
				if ( gameRound < 1 + maxGameRound){   //game rounds
					gameStatus = GAME_STARTING;
					gameStartTime = Time.time;
					gameHUD.gameTime = "0:00";
					ballScript.restartBall();
					resetCars();
					isGoalScored = false;
                    adsUtil.requestInterstital();
				}else{
					matchFinished();
                }
			}
		}
		else if ( gameOverFinishTime == 0 && gameStatus == GAME_OVER )
		{
			gameOverFinishTime = Time.time - gameStartTime;
		}
		else if ( gameStatus == GAME_OVER ) {
			if (Time.time - gameStartTime > 6 + gameOverFinishTime)
            {
				matchFinished();
            }
		}
        else if ( gameOverFinishTime == 0 && gameStatus == GAME_WON )
        {
			gameOverFinishTime = Time.time - gameStartTime;
        }
        else if ( gameStatus == GAME_WON )
        {
            if (Time.time - gameStartTime > 6 + gameOverFinishTime)
            {
				matchFinished();
            }
        }

	}


	void controlIfGoldenGoalHalfToBePlayed()
	{
		//get the goal score, if it is a draw, setting golden goal played true or so
		if (gameGlobals.gGameType == 0) {
			gameGlobals.isGoldenGoalPlaying = false;
			return;
		}
		
		// A drawn match after game day 3 gets a third round with no clock limit.
		if(gameGlobals.gGameDay > 3 && gameGlobals.myMatchGoalScore == gameGlobals.opponentMatchGoalScore){
			maxGameRound = 3;
			gameGlobals.isGoldenGoalPlaying = true;
		}		
	}

    /// <summary>
    /// Resets the ball and cars and goes straight to running, skipping the 3-second start hold.
    /// </summary>
    public void restartGame()
    {
        ballScript.restartBall();
        resetCars();
        isGoalScored = false;
        gameStatus = GAME_RUNNING;
    }

    void adjustTime()
    {
        gameFinishTime = Time.time - gameStartTime;
        // Worked example: a gameFinishTime of 65.2 rounds up to 66, giving minute 1 and second 6,
        // shown as 1:06; the zero pad keeps the seconds at two digits.
        float gameFinishTimeRounded = Mathf.Ceil(gameFinishTime);

        float gameFinishMinute = Mathf.Floor(gameFinishTimeRounded / 60);
        float gameFinishSecond = gameFinishTimeRounded % 60;

        if (gameFinishSecond < 10)
            gameHUD.gameTime = "" + gameFinishMinute + ":0" + gameFinishSecond;
        else
            gameHUD.gameTime = "" + gameFinishMinute + ":" + gameFinishSecond;
    }

    //= Does the actual resetting of the car
    public void resetCars()
    {
        // Both arrays must hold at least gCarCount cars. Each car returns to its start pose and
        // loses ball possession, so no car keeps the ball after a reset.
        for (int i = 0; i < gameGlobals.gCarCount; i++)
        {
            //Sets the position of the car
            ((JFlipBackAndStartPosControl)myjeeps[i].GetComponent(typeof(JFlipBackAndStartPosControl))).resetCar();
            //Clears the ball possession flag
            ((JCarBallFrontKeeper)myjeeps[i].GetComponent(typeof(JCarBallFrontKeeper))).isBallMine = false;
        }
        for (int i = 0; i < gameGlobals.gCarCount; i++)
        {
            ((JFlipBackAndStartPosControl)oppjeeps[i].GetComponent(typeof(JFlipBackAndStartPosControl))).resetCar();
            ((JCarBallFrontKeeper)oppjeeps[i].GetComponent(typeof(JCarBallFrontKeeper))).isBallMine = false;
        }

		// Control and camera go back to the first car once the positions are reset.
		carChanger.changeToFirstCar ();
		jCarCameraController.resetCamera ();
		
    }

	public void matchFinished()
	{
		// Type 0 loads the quick-match results scene and type 1 the championship one; any other
		// type leaves the scene unchanged.
		if (gameGlobals.gGameType == 0) {
			adsUtil.hideAds();
            jCarCameraController.matchFinished();
            Application.LoadLevel("quickmatchfinished");
		} else if (gameGlobals.gGameType == 1) {
			adsUtil.hideAds();
            jCarCameraController.matchFinished();
            Application.LoadLevel("champmatchfinished");
		}
	}
}
