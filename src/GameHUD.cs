/*
 * Turns raw touches into ball, pass, car and camera commands each physics step, and draws the
 * match HUD with IMGUI. FixedUpdate runs controlButtonsPressed, which clears the per-step
 * "pressed" flags and hands every touch to the per-button hit tests, then fires an action when a
 * button that was held on the previous step is no longer held. The hit tests and OnGUI share the
 * flag and counter fields, so the charge bars and button images show the same state the input code
 * acts on. Start must run first because it finds the scene objects every other method uses, then
 * resumes the game.
 */
using System;
using UnityEngine;

public class GameHUD : MonoBehaviour
{
	public GUISkin guiSkin;

	public Texture2D textureGamePopup;

	public Texture2D textureHelp;

	public Texture2D textureHelp2;

	/// <summary>
	/// Selects which of the two help images is shown; it starts at 1 and is kept between openings
	/// of help.
	/// </summary>
	private int whichHelpScreen;

	public Texture2D textureReplay;

	public Texture2D textureReplayAlert;

	/// <summary>
	/// Measured in real time so the replay alert keeps blinking while Time.timeScale is 0.
	/// </summary>
	public float lastAlertPlayedTime;

	public string myJeepScore = string.Empty;

	public string opp1Score = string.Empty;

	public string opp2Score = string.Empty;

	public string opp3Score = string.Empty;

	public string gameTime = "0:00";

	private GameLogicControl gameLogicControl;

	private GameGlobals gameGlobals;

	private GameReplayController gameReplayController;

	private float lastUpdateTime;

	public Font counterFont;

	public Texture2D textureGameBackGround;

	public Texture2D textureShootPressureItem;

	public Texture2D textureShootPressureItemTrunc;

	public Texture2D textureShootPressureItemKirmizi;

	private string ffpss = "eeee";

	private float updateInterval = 0.5f;

	private float accum;

	private float frames;

	private float timeleft;

	private string ffpss2 = "eeee";

	private float updateInterval2 = 0.5f;

	private float accum2;

	private float frames2;

	private float timeleft2;

	public JCarPlayer myCarPlayer;

	public Texture2D ballIsLeft;

	public Texture2D ballIsRight;

	private JCarCameraController jCarCameraController;

	private CarChanger carChanger;

	private float shootOnPressTime;

	/// <summary>
	/// Both pass flags start true, but the first step clears isPassPressed and then takes the
	/// release branch with lastTouchEndPositionY still 0, which is not above 13, so no pass fires
	/// at start.
	/// </summary>
	private bool isPassPressed = true;

	private bool isPassOnPressed = true;

	private bool isShootOnPressed;

	private bool isPressed;

	/// <summary>
	/// Charge level for the shot: 1 while idle, rising once per 0.024 s of hold and wrapping from
	/// 30 back to 1.
	/// </summary>
	private int isShootPressureCounter;

	private float isShootPressureCounterChangeTime;

	private float passOnPressTime;

	private int isPassPressureCounter;

	private float isPassPressureCounterChangeTime;

	private bool isChangeCarPressed;

	private bool isChangeCarOnPressed;

	private bool isChangeCameraPressed;

	private bool isChangeCameraOnPressed;

	private CarOverlayScript carOverlayScript;

	public Texture2D speedTexture;

	public AudioClip clickSound;

	public AudioClip shootSound;

	public Texture2D shootButtonTexture;

	public Texture2D shootButtonTextureBack;

	public Texture2D shootPressTexture;

	public Texture2D shootPressTextureBack;

	public Texture2D passButtonTexture;

	public Texture2D passButtonTextureBack;

	public Texture2D changeCarButtonTexture;

	public Texture2D changeCarButtonTextureBack;

	public Texture2D changeCameraButtonTexture;

	public Texture2D changeCameraButtonTextureBack;

	public Texture2D joystickBackTexture;

	public Texture2D joystickOneWayBackTexture;

	public Texture2D joystickBackTextureBack;

	public Texture2D joystickOneWayBackTextureBack;

	/// <summary>
	/// Y of the most recent touch right of x = 330 in touch coordinates, used as the lift value of
	/// the shot or pass and as the cancel test.
	/// </summary>
	private float lastTouchEndPositionY;

	public Transform oppKalePos;

	public Transform oppKalePosZ1;

	public Transform oppKalePosZ2;

	/// <summary>
	/// A shot or pass fires on release only if lastTouchEndPositionY is above this value, so
	/// sliding off the bottom edge of the screen cancels it.
	/// </summary>
	private int cancelLastTouchEndPositionY = 13;

	private string gameDetails;

	/// <summary>
	/// True while the shoot button works as the "press" button for taking the ball, not as a
	/// charged shot.
	/// </summary>
	private bool isPressedButtonPressed;

	public Texture2D replayButCerceve;

	private AdsUtil adsUtil;

	/// <summary>
	/// Vertical offset that pushes the score bar and replay images below the ad banner; Start sets
	/// it to 0 for the full version.
	/// </summary>
	private int adsYDelta = 23;

	/// <summary>
	/// Touch handling runs only while the car may be driven; Time.timeScale 0 stops FixedUpdate, so
	/// pausing also stops input.
	/// </summary>
	private void FixedUpdate()
	{
		if (gameLogicControl.isToDriveCar)
		{
			// The press is released every step and pressBall is called again from controlShoot
			// only while a touch still holds the button.
			myCarPlayer.releasePressBall();
			controlButtonsPressed();
		}
	}

	/// <summary>
	/// Release detection: each step clears the "pressed now" flags, lets the touches set them
	/// again, and compares them with the "held before" flags. A button that was held but is no
	/// longer pressed fires its action once, then both flags and its counter are reset.
	/// </summary>
	private void controlButtonsPressed()
	{
		isPressed = false;
		isPassPressed = false;
		isChangeCarPressed = false;
		isChangeCameraPressed = false;
		bool isTouchOnRightSide = false;
		for (int i = 0; i < iPhoneInput.touchCount; i++)
		{
			iPhoneTouch touch = iPhoneInput.GetTouch(i);
			// Any touch right of x = 330 (the pass and shoot area) records its Y; when several
			// touches qualify, the last one checked wins.
			if (touch.position.x > 330f)
			{
				lastTouchEndPositionY = touch.position.y;
				isTouchOnRightSide = true;
			}
			controlShoot(touch);
			controlPass(touch);
			// Car and camera buttons react only to the first step of a touch, so holding a finger
			// on them does nothing more.
			if (touch.phase == iPhoneTouchPhase.Began)
			{
				controlChangeCar(touch);
				controlChangeCameraControl(touch);
			}
		}
		// With no touch in the right-hand area, press mode ends.
		if (!isTouchOnRightSide)
		{
			isPressedButtonPressed = false;
		}
		// Shoot released this step while the ball is ours. Example: counter 10 gives power 10/20 =
		// 0.5 and volume 0.6 + 10/50 = 0.8; a last Y of 90 gives 90/450 = 0.2, and any Y of 112.5
		// or more is capped at 0.25. Power is capped at 24/20 = 1.2.
		if (!isPressed && isShootOnPressed)
		{
			if (isShootOnPressed && myCarPlayer.myCarBallFrontKeeper.isBallMine)
			{
				Debug.Log("lastTouchEndPositionY:" + lastTouchEndPositionY);
				if (lastTouchEndPositionY > cancelLastTouchEndPositionY)
				{
					AudioSource.PlayClipAtPoint(shootSound, new Vector3(0f, 0f, 0f), 0.6f + Mathf.Min(isShootPressureCounter, 20) / 50f);
					myCarPlayer.shootBallMyTeam(Mathf.Min(isShootPressureCounter, 24) / 20f, Mathf.Min(0.25f, lastTouchEndPositionY / 450f), oppKalePos.transform.position, oppKalePosZ1.transform.position, oppKalePosZ2.transform.position);
				}
				// Cleared so the same stored Y cannot trigger a second shot or pass on a later
				// release.
				lastTouchEndPositionY = 0f;
			}
			isShootOnPressed = false;
			isShootPressureCounter = 1;
		}
		if (!isPressed)
		{
			isShootOnPressed = false;
			isShootPressureCounter = 1;
		}
		// Same release rule as the shot, but it calls passBallMyTeam and does not pass the target
		// positions.
		if (!isPassPressed && isPassOnPressed)
		{
			if (isPassOnPressed && myCarPlayer.myCarBallFrontKeeper.isBallMine)
			{
				Debug.Log("lastTouchEndPositionY:" + lastTouchEndPositionY);
				if (lastTouchEndPositionY > cancelLastTouchEndPositionY)
				{
					AudioSource.PlayClipAtPoint(shootSound, new Vector3(0f, 0f, 0f), 0.6f + Mathf.Min(isPassPressureCounter, 20) / 50f);
					myCarPlayer.passBallMyTeam(Mathf.Min(isPassPressureCounter, 24) / 20f, Mathf.Min(0.25f, lastTouchEndPositionY / 450f));
				}
				lastTouchEndPositionY = 0f;
			}
			isPassOnPressed = false;
			isPassPressureCounter = 1;
		}
		if (!isPassPressed)
		{
			isPassOnPressed = false;
			isPassPressureCounter = 1;
		}
		// isChangeCarPressed is only set by a touch on its first step, so on the very next step
		// this branch fires: the car changes one step after the tap, not when the finger lifts.
		if (!isChangeCarPressed && isChangeCarOnPressed)
		{
			if (isChangeCarOnPressed)
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
				carChanger.changeCar();
			}
			isChangeCarOnPressed = false;
		}
		if (!isChangeCarPressed)
		{
			isChangeCarOnPressed = false;
		}
		// Camera change follows the same one-step-after-tap rule as the car change.
		if (!isChangeCameraPressed && isChangeCameraOnPressed)
		{
			if (isChangeCameraOnPressed)
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
				jCarCameraController.changeCamera();
			}
			isChangeCameraOnPressed = false;
		}
		if (!isChangeCameraPressed)
		{
			isChangeCameraOnPressed = false;
		}
	}

	/// <summary>
	/// Handles a single touch for the shoot button at x 398..480, y 5..185 in touch coordinates.
	/// Touches left of 398 or above y 200 are ignored and leave the state unchanged. A touch inside
	/// the band but outside the button counts as sliding off and fires the charged shot right away.
	/// </summary>
	private void controlShoot(iPhoneTouch evt)
	{
		if (evt.position.x < 398f || evt.position.y > 200f)
		{
			return;
		}
		if (evt.position.x > 398f && evt.position.x < 480f && evt.position.y > 5f && evt.position.y < 185f)
		{
			// Without the ball, and more than 0.6 s after losing it, the button becomes a press
			// button and calls pressBall.
			if (!myCarPlayer.myCarBallFrontKeeper.isBallMine && Time.time - myCarPlayer.myCarBallFrontKeeper.isBallMineEndTime > 0.6f)
			{
				isPressedButtonPressed = true;
				myCarPlayer.pressBall();
			}
			else if (Time.time - myCarPlayer.myCarBallFrontKeeper.isBallMineStartTime > 7f)
			{
				isPressedButtonPressed = false;
			}
			// Only when not in press mode does holding the button charge a shot.
			if (!isPressedButtonPressed)
			{
				isPressed = true;
				if (!isShootOnPressed)
				{
					shootOnPressTime = Time.time;
				}
				isShootOnPressed = true;
			}
		}
		else
		{
			// Sliding off the button releases the shot now, using the same power, lift and cancel
			// rules as controlButtonsPressed.
			isPressedButtonPressed = false;
			if (isShootOnPressed && myCarPlayer.myCarBallFrontKeeper.isBallMine)
			{
				Debug.Log("lastTouchEndPositionY:" + lastTouchEndPositionY);
				if (lastTouchEndPositionY > cancelLastTouchEndPositionY)
				{
					AudioSource.PlayClipAtPoint(shootSound, new Vector3(0f, 0f, 0f), 0.6f + Mathf.Min(isShootPressureCounter, 20) / 50f);
					myCarPlayer.shootBallMyTeam(Mathf.Min(isShootPressureCounter, 24) / 20f, Mathf.Min(0.25f, lastTouchEndPositionY / 450f), oppKalePos.transform.position, oppKalePosZ1.transform.position, oppKalePosZ2.transform.position);
				}
				lastTouchEndPositionY = 0f;
			}
			isShootOnPressed = false;
			isShootPressureCounter = 1;
		}
		// At most one increment per 0.024 s, because every touch in the same step sees the same
		// Time.time. From 1, 29 increments reach 30, which wraps back to 1, so holding too long
		// drops the charge.
		if (isShootOnPressed && Time.time - isShootPressureCounterChangeTime > 0.024f)
		{
			isShootPressureCounterChangeTime = Time.time;
			isShootPressureCounter++;
			if (isShootPressureCounter >= 30)
			{
				isShootPressureCounter = 1;
			}
		}
	}

	/// <summary>
	/// Pass counterpart of controlShoot: button at x 330..385, y 5..185, ignoring touches left of
	/// 330 or above y 200. It has no press mode, and it fires on slide-off the same way.
	/// </summary>
	private void controlPass(iPhoneTouch evt)
	{
		if (evt.position.x < 330f || evt.position.y > 200f)
		{
			return;
		}
		if (evt.position.x > 330f && evt.position.x < 385f && evt.position.y > 5f && evt.position.y < 185f)
		{
			isPassPressed = true;
			if (!isPassOnPressed)
			{
				passOnPressTime = Time.time;
			}
			isPassOnPressed = true;
		}
		else
		{
			if (isPassOnPressed && myCarPlayer.myCarBallFrontKeeper.isBallMine)
			{
				Debug.Log("lastTouchEndPositionY:" + lastTouchEndPositionY);
				if (lastTouchEndPositionY > cancelLastTouchEndPositionY)
				{
					AudioSource.PlayClipAtPoint(shootSound, new Vector3(0f, 0f, 0f), 0.6f + Mathf.Min(isPassPressureCounter, 20) / 50f);
					myCarPlayer.passBallMyTeam(Mathf.Min(isPassPressureCounter, 24) / 20f, Mathf.Min(0.25f, lastTouchEndPositionY / 450f));
				}
				lastTouchEndPositionY = 0f;
			}
			isPassOnPressed = false;
			isPassPressureCounter = 1;
		}
		// Same charge timing and wrap-around as the shot counter.
		if (isPassOnPressed && Time.time - isPassPressureCounterChangeTime > 0.024f)
		{
			isPassPressureCounterChangeTime = Time.time;
			isPassPressureCounter++;
			if (isPassPressureCounter >= 30)
			{
				isPassPressureCounter = 1;
			}
		}
	}

	/// <summary>
	/// Called only for touches on their first step. The button spans x 260..320, y 5..65. A new
	/// touch elsewhere in the band x &gt;= 260, y &lt;= 65 changes the car at once if a tap is
	/// still pending.
	/// </summary>
	private void controlChangeCar(iPhoneTouch evt)
	{
		if (evt.position.x >= 260f && evt.position.y <= 65f)
		{
			if (evt.position.x > 260f && evt.position.x < 320f && evt.position.y > 5f && evt.position.y < 65f)
			{
				isChangeCarPressed = true;
				isChangeCarOnPressed = true;
			}
			else
			{
				if (isChangeCarOnPressed)
				{
					AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
					carChanger.changeCar();
				}
				isChangeCarOnPressed = false;
			}
		}
	}

	/// <summary>
	/// Same pattern as controlChangeCar for the camera button at x 128..188, y 5..65.
	/// </summary>
	private void controlChangeCameraControl(iPhoneTouch evt)
	{
		if (evt.position.x >= 128f && evt.position.y <= 65f)
		{
			if (evt.position.x > 128f && evt.position.x < 188f && evt.position.y > 5f && evt.position.y < 65f)
			{
				isChangeCameraPressed = true;
				isChangeCameraOnPressed = true;
			}
			else
			{
				if (isChangeCameraOnPressed)
				{
					AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
					jCarCameraController.changeCamera();
				}
				isChangeCameraOnPressed = false;
			}
		}
	}

	private void deneme()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		frames += 1f;
		if (timeleft <= 0f)
		{
			ffpss = string.Empty + accum / frames;
			timeleft = updateInterval;
			accum = 0f;
			frames = 0f;
		}
	}

	private void deneme2()
	{
		timeleft2 -= Time.deltaTime;
		accum2 += Time.timeScale / Time.deltaTime;
		frames2 += 1f;
		if (timeleft2 <= 0f)
		{
			ffpss2 = string.Empty + accum2 / frames2;
			timeleft2 = updateInterval2;
			accum2 = 0f;
			frames2 = 0f;
		}
	}

	/// <summary>
	/// Finds the shared scene objects that every other method dereferences, so this has to run
	/// before OnGUI and FixedUpdate do any work.
	/// </summary>
	private void Start()
	{
		whichHelpScreen = 1;
		lastAlertPlayedTime = Time.time;
		gameLogicControl = (GameLogicControl)UnityEngine.Object.FindObjectOfType(typeof(GameLogicControl));
		gameGlobals = (GameGlobals)UnityEngine.Object.FindObjectOfType(typeof(GameGlobals));
		// Android is forced to 480x320, which matches the fixed pixel rectangles used for touch
		// tests and GUI layout.
		if (gameGlobals.targetPlatform == GameGlobals.ANDROID)
		{
			Screen.SetResolution(480, 320, true);
		}
		gameGlobals.StopClip();
		gameReplayController = (GameReplayController)UnityEngine.Object.FindObjectOfType(typeof(GameReplayController));
		jCarCameraController = (JCarCameraController)UnityEngine.Object.FindObjectOfType(typeof(JCarCameraController));
		carChanger = (CarChanger)UnityEngine.Object.FindObjectOfType(typeof(CarChanger));
		carOverlayScript = (CarOverlayScript)UnityEngine.Object.FindObjectOfType(typeof(CarOverlayScript));
		adsUtil = (AdsUtil)UnityEngine.Object.FindObjectOfType(typeof(AdsUtil));
		if (gameGlobals.isFullVersion)
		{
			adsYDelta = 0;
		}
		else
		{
			adsYDelta = 23;
		}
		// Clears the exit, help and pause flags and restores the game time scale from gameGlobals.
		resumeGame();
		// gameDetails starts as null; C# string concatenation treats null as empty, so the first
		// += yields just "championship" or "quick match".
		if (gameGlobals.gGameType == 1)
		{
			gameDetails += "championship";
			// Days below 4 join the day name and number with a space; day 4 joins them with no
			// space; later days show only the name.
			if (gameGlobals.gGameDay < 4)
			{
				gameDetails = gameDetails + " - " + gameGlobals.getGameDayNameForGUI();
				gameDetails = gameDetails + " " + gameGlobals.getGameDayNameNumberForGUI();
			}
			else if (gameGlobals.gGameDay == 4)
			{
				gameDetails = gameDetails + " - " + gameGlobals.getGameDayNameForGUI();
				gameDetails = gameDetails + string.Empty + gameGlobals.getGameDayNameNumberForGUI();
			}
			else
			{
				gameDetails = gameDetails + " - " + gameGlobals.getGameDayNameForGUI();
			}
			if (gameGlobals.gFieldType == 1)
			{
				gameDetails += " - small cup";
			}
			else if (gameGlobals.gFieldType == 2)
			{
				gameDetails += " - medium cup";
			}
			else if (gameGlobals.gFieldType == 3)
			{
				gameDetails += " - big cup";
			}
		}
		else
		{
			gameDetails += "quick match";
			// Only hardDegree values 1, 4, 7 and 10 add a label; any other value adds nothing.
			if (gameGlobals.hardDegree == 1)
			{
				gameDetails += " - easy";
			}
			else if (gameGlobals.hardDegree == 4)
			{
				gameDetails += " - normal";
			}
			else if (gameGlobals.hardDegree == 7)
			{
				gameDetails += " - hard";
			}
			else if (gameGlobals.hardDegree == 10)
			{
				gameDetails += " - insane";
			}
			if (gameGlobals.gFieldType == 1)
			{
				gameDetails += " - small cup";
			}
			else if (gameGlobals.gFieldType == 2)
			{
				gameDetails += " - medium cup";
			}
			else if (gameGlobals.gFieldType == 3)
			{
				gameDetails += " - big cup";
			}
		}
	}

	/// <summary>
	/// Draws the score bar on every GUI event, then either the live controls and popups or the
	/// replay controls. The choice depends on whether the replay controller reports a previous
	/// replay.
	/// </summary>
	private void OnGUI()
	{
		// Shifts the whole score bar right; every score-bar rectangle adds it, and adsYDelta moves
		// the bar below any banner.
		int scoreBarOffsetX = 45;
		GUI.skin = guiSkin;
		GUI.Label(new Rect(0 + scoreBarOffsetX, adsYDelta, textureGameBackGround.width, textureGameBackGround.height), textureGameBackGround);
		GUI.Label(new Rect(384 + scoreBarOffsetX, 10 + adsYDelta, 100f, 30f), gameTime, guiSkin.FindStyle("arialbd20white2"));
		GUI.Label(new Rect(285 + scoreBarOffsetX, 5 + adsYDelta, 100f, 10f), gameDetails, guiSkin.FindStyle("finalstable10"));
		if (gameLogicControl.gameRound == 1)
		{
			GUI.Label(new Rect(350 + scoreBarOffsetX, 25 + adsYDelta, 100f, 30f), "1st", guiSkin.FindStyle("arialbd16yellow"));
		}
		else if (gameLogicControl.gameRound == 2)
		{
			GUI.Label(new Rect(350 + scoreBarOffsetX, 27 + adsYDelta, 100f, 30f), "2nd", guiSkin.FindStyle("arialbd16yellow"));
		}
		else if (gameLogicControl.gameRound == 3)
		{
			// Round 3 reads "golden" only in a championship with a golden goal playing; otherwise
			// it still shows "2nd".
			if (gameGlobals.gGameType == 1 && gameGlobals.isGoldenGoalPlaying)
			{
				GUI.Label(new Rect(357 + scoreBarOffsetX, 26 + adsYDelta, 100f, 30f), "golden", guiSkin.FindStyle("arialbd16yellow"));
			}
			else
			{
				GUI.Label(new Rect(350 + scoreBarOffsetX, 27 + adsYDelta, 100f, 30f), "2nd", guiSkin.FindStyle("arialbd16yellow"));
			}
		}
		GUI.Label(new Rect(270 + scoreBarOffsetX, 16 + adsYDelta, 100f, 30f), gameGlobals.myMatchGoalScore + " - " + gameGlobals.opponentMatchGoalScore, guiSkin.FindStyle("arialbd20white2"));
		// Flag textures are indexed by team id, so both ids must be valid indexes into
		// smallFlagtextures.
		GUI.Label(new Rect(223 + scoreBarOffsetX, 21 + adsYDelta, 45f, 27f), gameGlobals.smallFlagtextures[gameGlobals.gMyTeamId]);
		GUI.Label(new Rect(323 + scoreBarOffsetX, 21 + adsYDelta, 45f, 27f), gameGlobals.smallFlagtextures[gameGlobals.gOppTeamId]);
		if (gameReplayController.previousReplayStatus != GameReplayController.REPLAY_STATUS_PREVIOUSREPLAY)
		{
			normalGUI();
			carOverlayScript.OnCustomGUI();
		}
		else
		{
			replayGUI();
		}
	}

	/// <summary>
	/// Live HUD. While paused it offers help and replay; otherwise it draws the charge bars,
	/// buttons and joystick. It then shows status popups, the help, exit and pause dialogs, the
	/// ball direction arrow and the pause button. Several dialogs can be drawn in one pass when
	/// their flags allow.
	/// </summary>
	private void normalGUI()
	{
		if (gameGlobals.gGamePaused)
		{
			if (GUI.Button(new Rect(168f, 272f, 48f, 48f), string.Empty, guiSkin.FindStyle("yuvarlakhelp")))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
				gameGlobals.gGameHelp = true;
				gameGlobals.gGameExit = false;
				// The game is already paused here; pauseGame only makes sure the time scale is 0
				// while help is shown.
				pauseGame();
			}
			if (GUI.Button(new Rect(258f, 272f, 48f, 48f), string.Empty, guiSkin.FindStyle("yuvarlakreplay")))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
				gameReplayController.replayReplay(1);
			}
		}
		else
		{
			// Bars stay visible for 0.6 s after the ball is lost, matching the delay before press
			// mode in controlShoot.
			if (myCarPlayer.myCarBallFrontKeeper.isBallMine || Time.time - myCarPlayer.myCarBallFrontKeeper.isBallMineEndTime < 0.6f)
			{
				// Segment i sits 10 px higher, 0.5 px further left and 1 px wider than segment
				// i-1. Example: counter 12 draws segments 1..11, nine in the first texture and two
				// in the second. The shoot stack stops at 19 segments, whose top is at y 236 - 190
				// = 46.
				for (int i = 1; i < isShootPressureCounter && i < 20; i++)
				{
					if (i < 10)
					{
						GUI.DrawTexture(new Rect(399f - i * 0.5f, 236 - i * 10, 70 + i, 40f), textureShootPressureItem);
					}
					else if (i < 16)
					{
						GUI.DrawTexture(new Rect(399f - i * 0.5f, 236 - i * 10, 70 + i, 40f), textureShootPressureItemTrunc);
					}
					else
					{
						GUI.DrawTexture(new Rect(399f - i * 0.5f, 236 - i * 10, 70 + i, 40f), textureShootPressureItemKirmizi);
					}
				}
				// The pass stack allows up to 20 segments and starts at x 331, y 257 with base
				// width 50.
				for (int j = 1; j < isPassPressureCounter && j < 21; j++)
				{
					if (j < 10)
					{
						GUI.DrawTexture(new Rect(331f - j * 0.5f, 257 - j * 10, 50 + j, 40f), textureShootPressureItem);
					}
					else if (j < 16)
					{
						GUI.DrawTexture(new Rect(331f - j * 0.5f, 257 - j * 10, 50 + j, 40f), textureShootPressureItemTrunc);
					}
					else
					{
						GUI.DrawTexture(new Rect(331f - j * 0.5f, 257 - j * 10, 50 + j, 40f), textureShootPressureItemKirmizi);
					}
				}
			}
			// With the ball, the button shows the shoot images; without it, the press images,
			// using the dark variant while press mode is on.
			if (myCarPlayer.myCarBallFrontKeeper.isBallMine)
			{
				if (isPressed)
				{
					GUI.Label(new Rect(392f, 233f, 92f, 92f), shootButtonTextureBack);
				}
				else
				{
					GUI.Label(new Rect(392f, 233f, 92f, 92f), shootButtonTexture);
				}
			}
			else if (isPressedButtonPressed)
			{
				GUI.Label(new Rect(392f, 233f, 92f, 92f), shootPressTextureBack);
			}
			else
			{
				GUI.Label(new Rect(392f, 233f, 92f, 92f), shootPressTexture);
			}
			if (isPassPressed)
			{
				GUI.Label(new Rect(324f, 254f, 72f, 72f), passButtonTextureBack);
			}
			else
			{
				GUI.Label(new Rect(324f, 254f, 72f, 72f), passButtonTexture);
			}
			if (isChangeCarPressed)
			{
				GUI.Label(new Rect(254f, 254f, 72f, 72f), changeCarButtonTextureBack);
			}
			else
			{
				GUI.Label(new Rect(254f, 254f, 72f, 72f), changeCarButtonTexture);
			}
			// The camera button uses the "held" flag for its dark image, while the car button uses
			// the "pressed this step" flag.
			if (isChangeCameraOnPressed)
			{
				GUI.Label(new Rect(122f, 254f, 72f, 72f), changeCameraButtonTextureBack);
			}
			else
			{
				GUI.Label(new Rect(122f, 254f, 72f, 72f), changeCameraButtonTexture);
			}
			// Camera position 3 uses the full joystick image; every other position uses the
			// one-way one.
			if (gameGlobals.carCameraPosition == 3)
			{
				if (gameGlobals.isJoyStickPressed)
				{
					GUI.Label(new Rect(10f, 190f, 120f, 120f), joystickBackTextureBack);
				}
				else
				{
					GUI.Label(new Rect(10f, 190f, 120f, 120f), joystickBackTexture);
				}
			}
			else if (gameGlobals.isJoyStickPressed)
			{
				GUI.Label(new Rect(39f, 189f, 61f, 120f), joystickOneWayBackTextureBack);
			}
			else
			{
				GUI.Label(new Rect(39f, 189f, 61f, 120f), joystickOneWayBackTexture);
			}
			// 320 minus the joystick Y turns a bottom-up touch value into the top-down GUI
			// coordinate on the 320-pixel screen.
			GUI.Label(new Rect(gameGlobals.carJoystickX, 320f - gameGlobals.carJoystickY, 40f, 40f), speedTexture);
		}
		// Match status popups appear only when no exit, help or pause dialog is open.
		if (!gameGlobals.gGameExit && !gameGlobals.gGameHelp && !gameGlobals.gGamePaused)
		{
			if (gameLogicControl.gameStatus == GameLogicControl.GAME_STARTING)
			{
				GUI.Label(new Rect(55f, 50f, textureGamePopup.width, textureGamePopup.height), textureGamePopup);
				if (gameLogicControl.gameRound == 1)
				{
					GUI.Label(new Rect(190f, 50f, 100f, 100f), "1st Half", guiSkin.FindStyle("arialbd20yellow"));
				}
				else if (gameLogicControl.gameRound == 2)
				{
					GUI.Label(new Rect(190f, 50f, 100f, 100f), "2nd Half", guiSkin.FindStyle("arialbd20yellow"));
				}
				else if (gameLogicControl.gameRound == 3)
				{
					GUI.Label(new Rect(190f, 50f, 100f, 100f), "Golden Goal", guiSkin.FindStyle("arialbd20yellow"));
				}
				GUI.Label(new Rect(90f, 85f, 300f, 100f), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("arialbd28white"));
				GUI.Label(new Rect(190f, 115f, 100f, 100f), "Vs", guiSkin.FindStyle("arialbd20yellow"));
				GUI.Label(new Rect(90f, 145f, 300f, 100f), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("arialbd28white"));
			}
			// The end-of-half popup is limited to rounds up to maxGameRound.
			if (gameLogicControl.gameStatus == GameLogicControl.GAME_FINISHED && gameLogicControl.gameRound <= gameLogicControl.maxGameRound)
			{
				GUI.Label(new Rect(55f, 50f, textureGamePopup.width, textureGamePopup.height), textureGamePopup);
				if (gameLogicControl.gameRound == 1)
				{
					GUI.Label(new Rect(190f, 50f, 100f, 100f), "End of 1st Half", guiSkin.FindStyle("arialbd20yellow"));
				}
				else if (gameLogicControl.gameRound == 2)
				{
					GUI.Label(new Rect(190f, 50f, 100f, 100f), "End of 2nd Half", guiSkin.FindStyle("arialbd20yellow"));
				}
				else if (gameLogicControl.gameRound == 3)
				{
					GUI.Label(new Rect(190f, 50f, 100f, 100f), "End of Golden Goal", guiSkin.FindStyle("arialbd20yellow"));
				}
				GUI.Label(new Rect(147f, 120f, 300f, 100f), string.Empty + gameGlobals.myMatchGoalScore, guiSkin.FindStyle("arialbd56white"));
				GUI.Label(new Rect(227f, 120f, 300f, 100f), "-", guiSkin.FindStyle("arialbd56white"));
				GUI.Label(new Rect(295f, 120f, 300f, 100f), string.Empty + gameGlobals.opponentMatchGoalScore, guiSkin.FindStyle("arialbd56white"));
				GUI.Label(new Rect(60f, 170f, 200f, 100f), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("arialbd20whitecenter"));
				GUI.Label(new Rect(217f, 170f, 200f, 100f), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("arialbd20whitecenter"));
			}
			// The goal popup names the scoring team using isMyTeamScoredGoal.
			if (gameLogicControl.isGoalScored && gameLogicControl.isToDriveCar)
			{
				GUI.Label(new Rect(55f, 50f, textureGamePopup.width, textureGamePopup.height), textureGamePopup);
				GUI.Label(new Rect(150f, 80f, 300f, 100f), "GOAL", guiSkin.FindStyle("arialbd56white"));
				if (gameLogicControl.isMyTeamScoredGoal)
				{
					GUI.Label(new Rect(89f, 135f, 300f, 100f), gameGlobals.gTeamList[gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("arialbd28yellow"));
				}
				else
				{
					GUI.Label(new Rect(89f, 135f, 300f, 100f), gameGlobals.gTeamList[gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("arialbd28yellow"));
				}
			}
		}
		if (gameGlobals.gGameHelp)
		{
			// The arrow buttons switch between the two help screens; the bottom button closes help
			// and resumes.
			if (whichHelpScreen == 1)
			{
				GUI.DrawTexture(new Rect(0f, 0f, 490f, 330f), textureHelp);
				if (GUI.Button(new Rect(414f, 25f, 35f, 80f), string.Empty, guiSkin.FindStyle("but_yellow_right")))
				{
					whichHelpScreen = 2;
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(0f, 0f, 490f, 330f), textureHelp2);
				if (GUI.Button(new Rect(40f, 25f, 35f, 80f), string.Empty, guiSkin.FindStyle("but_yellow_left")))
				{
					whichHelpScreen = 1;
				}
			}
			if (GUI.Button(new Rect(175f, 280f, 120f, 40f), string.Empty, guiSkin.customStyles[11]))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
				resumeGame();
			}
		}
		if (gameGlobals.gGameExit)
		{
			GUI.Label(new Rect(55f, 50f, textureGamePopup.width, textureGamePopup.height), textureGamePopup);
			GUI.Label(new Rect(140f, 55f, 200f, 100f), "QUIT GAME? ", guiSkin.FindStyle("arialbd28white"));
			if (GUI.Button(new Rect(90f, 150f, 120f, 40f), string.Empty, guiSkin.customStyles[10]))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
				resumeGame();
			}
			// Ads are hidden before StartMenu is loaded.
			if (GUI.Button(new Rect(260f, 150f, 120f, 40f), string.Empty, guiSkin.customStyles[9]))
			{
				adsUtil.hideAds();
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
				Application.LoadLevel("StartMenu");
				shutVolume();
			}
			// Hands a fixed URL to Application.OpenURL; the pause dialog below has the same
			// button.
			if (GUI.Button(new Rect(175f, 190f, 120f, 40f), string.Empty, guiSkin.FindStyle("but_moregamesint")))
			{
				Application.OpenURL("market://search?q=pub:jalderengames");
			}
		}
		if (!gameGlobals.gGameExit && !gameGlobals.gGameHelp && gameGlobals.gGamePaused)
		{
			GUI.Label(new Rect(55f, 50f, textureGamePopup.width, textureGamePopup.height), textureGamePopup);
			GUI.Label(new Rect(190f, 65f, 100f, 100f), "GAME PAUSED", guiSkin.FindStyle("arialbd28white"));
			if (GUI.Button(new Rect(175f, 165f, 120f, 40f), string.Empty, guiSkin.customStyles[11]))
			{
				AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
				resumeGame();
			}
			if (GUI.Button(new Rect(175f, 210f, 120f, 40f), string.Empty, guiSkin.FindStyle("but_moregamesint")))
			{
				Application.OpenURL("market://search?q=pub:jalderengames");
			}
		}
		// Off-screen ball arrow: value 1 draws the right arrow at the right edge, value 2 the left
		// arrow; camera position 3 never shows it.
		if (gameGlobals.carCameraPosition != 3)
		{
			if (myCarPlayer.ballScreenOutLeftRight == 1)
			{
				GUI.Label(new Rect(430f, 120f, ballIsRight.width, ballIsRight.height), ballIsRight);
			}
			else if (myCarPlayer.ballScreenOutLeftRight == 2)
			{
				GUI.Label(new Rect(15f, 120f, ballIsLeft.width, ballIsLeft.height), ballIsLeft);
			}
		}
		// The pause button is drawn in every live state and opens the quit dialog, which also
		// pauses the game.
		if (GUI.Button(new Rect(428f, 52f, 48f, 48f), string.Empty, guiSkin.FindStyle("yuvarlakpause")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
			gameGlobals.gGameExit = true;
			gameGlobals.gGameHelp = false;
			pauseGame();
		}
		// Polled on each GUI event, so holding Jump or esc while paused resumes the game.
		if (gameGlobals.gGamePaused && (Input.GetButton("Jump") || Input.GetButton("esc")))
		{
			resumeGame();
		}
	}

	/// <summary>
	/// Replay HUD: a blinking alert, five camera buttons and a frame around the active one.
	/// </summary>
	private void replayGUI()
	{
		GUI.Label(new Rect(40f, 55 + adsYDelta, textureReplay.width, textureReplay.height), textureReplay);
		// The alert shows from 0.5 s after the last reset, and the timer resets once it passes 1
		// s, so the alert is visible for about half of each one-second cycle.
		if (Time.realtimeSinceStartup - lastAlertPlayedTime > 0.5)
		{
			GUI.Label(new Rect(40f, 14 + adsYDelta, textureReplayAlert.width, textureReplayAlert.height), textureReplayAlert);
			if (Time.realtimeSinceStartup - lastAlertPlayedTime > 1.0)
			{
				lastAlertPlayedTime = Time.realtimeSinceStartup;
			}
		}
		if (GUI.Button(new Rect(22f, 273f, 80f, 33f), string.Empty, guiSkin.FindStyle("but_cam1")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
			gameReplayController.replayReplay(1);
		}
		if (GUI.Button(new Rect(112f, 273f, 80f, 33f), string.Empty, guiSkin.FindStyle("but_cam2")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
			gameReplayController.replayReplay(2);
		}
		if (GUI.Button(new Rect(202f, 273f, 80f, 33f), string.Empty, guiSkin.FindStyle("but_cam3")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
			gameReplayController.replayReplay(3);
		}
		if (GUI.Button(new Rect(292f, 273f, 80f, 33f), string.Empty, guiSkin.FindStyle("but_cam4")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
			gameReplayController.replayReplay(4);
		}
		if (GUI.Button(new Rect(382f, 273f, 80f, 33f), string.Empty, guiSkin.FindStyle("but_cam5")))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
			gameReplayController.replayReplay(5);
		}
		// Uses the same 90-pixel spacing as the buttons. Example: whichCamId 3 gives x = 22 + 180
		// = 202, the but_cam3 position; an id of 0 would place the frame off the left edge.
		GUI.DrawTexture(new Rect(22 + 90 * (gameReplayController.whichCamId - 1), 273f, 80f, 33f), replayButCerceve);
		// The resume button appears in replay only when the game is paused.
		if (gameGlobals.gGamePaused && GUI.Button(new Rect(10f, 255f, 40f, 15f), string.Empty, guiSkin.customStyles[2]))
		{
			AudioSource.PlayClipAtPoint(clickSound, new Vector3(0f, 0f, 0f), 0.6f);
			resumeGame();
		}
	}

	/// <summary>
	/// Time scale 0 freezes physics and stops FixedUpdate, so touch control halts until resumeGame.
	/// </summary>
	public void pauseGame()
	{
		gameGlobals.gGamePaused = true;
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Clears all three dialog flags together, so closing any dialog closes them all, and restores
	/// the configured time scale instead of 1.
	/// </summary>
	public void resumeGame()
	{
		gameGlobals.gGameExit = false;
		gameGlobals.gGameHelp = false;
		gameGlobals.gGamePaused = false;
		Time.timeScale = gameGlobals.gameTimeScale;
		shutVolume();
	}

	private void shutVolume()
	{
	}
}
