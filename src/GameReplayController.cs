/*
 * Records the positions and rotations of a fixed set of scene objects every physics step into a
 * ring buffer, then plays the last recording back on separate target objects through a replay
 * camera. Recording runs from initializeAndStartRecord until stopRecord, which hands the buffer
 * over to previousGoalCarTransPoints and works out the playback range. replayPreviousRecord or
 * replayReplay swap the visible objects, shadows and cameras and freeze game time. Update then
 * steps playback on real time, and escReplay switches everything back when the range runs out or
 * the player presses a key or touches the screen.
 */
using UnityEngine;

public class GameReplayController : MonoBehaviour {
	public static int REPLAY_STATUS_RECORD= 0;
	public static int REPLAY_STATUS_DONT= 1;
	public static int REPLAY_STATUS_REPLAY= 2;
	public static int REPLAY_STATUS_PREVIOUSREPLAY= 3;
	
	/// <summary>
	/// Ring buffer length in frames; slots are picked by index % maxPoints.
	/// </summary>
	private int maxPoints= 400;
	private int replayMaxPoints= 400;
	private int previousReplayMaxPoints= 400;
	
	/// <summary>
	/// Playback range from stopRecord: previousReplayindex is the first frame counter to show and
	/// previousReplayMaxPoints is the exclusive end; tempPreviousReplayindex is the cursor during
	/// playback.
	/// </summary>
	private int replayindex= 1;
	private int previousReplayindex= 1;
	private int tempPreviousReplayindex= 1;
	public int replayStatus= REPLAY_STATUS_DONT;
	public int previousReplayStatus= REPLAY_STATUS_DONT;

	public Camera mainCam;
	public Camera replayCam;
	public JBallShadow jBallShadow;
	public JJeepShadow jJeepShadow1;
	public JJeepShadow jJeepShadow2;
	public JJeepShadow jJeepShadow3;
	public JJeepShadow jJeepShadow4;
	public JJeepShadow jJeepShadow5;
	public JJeepShadow jJeepShadow6;
	public JJeepShadow jJeepShadow7;
	public JJeepShadow jJeepShadow8;

	public Transform[] allSourceTransforms;
	public Transform[] allTargetTransforms;
		
	private JCarWheelPoint[] carTransPoints;
	private JCarWheelPoint[] previousGoalCarTransPoints;
	private GameLogicControl gameLogicControl;
	private GameHUD gameHUD;
	private GameGlobals gameGlobals;
	private bool firstPlay= true;
	
	/// <summary>
	/// Total frames recorded since the last initializeAndStartRecord, not wrapped, so it can pass
	/// maxPoints.
	/// </summary>
	private int index;
	
	public float replayTimeDelta;
		
	private int replayObjectCountNC= 3; 
	private int previousGameLogicControlStatus;
	
	public int whichCamId= 1;
	
	public Transform myReplayCameraPos1;
	public Transform myReplayCameraPos2;
	public Transform myReplayCameraPos3;
	public Transform myReplayCameraPos4;
	public Transform myReplayCameraPos5;
	public Transform oppReplayCameraPos1;
	public Transform oppReplayCameraPos2;
	public Transform oppReplayCameraPos3;
	public Transform oppReplayCameraPos4;
	public Transform oppReplayCameraPos5;
	
	private float lastUpdateTime;
	
	public Transform[] objectsToHide;
	
	private float lastReplayClickedTime;
	private Vector3 previousLookAtPosOfRepCamera;
	
	public Transform arabaAltiGosterge;
	private int totalReplayObjectCount;
	// Use this for initialization
	void Start () {
		gameLogicControl= (GameLogicControl) GameObject.FindObjectOfType(typeof(GameLogicControl));
		gameHUD= (GameHUD) GameObject.FindObjectOfType(typeof(GameHUD));
		gameGlobals= (GameGlobals) GameObject.FindObjectOfType(typeof(GameGlobals));
		
		carTransPoints= new JCarWheelPoint[maxPoints];
		
		previousGoalCarTransPoints= null;
		mainCam.enabled= true;
		replayCam.enabled= false;
		// Each tracked object pairs a source transform, which is recorded, with a target
		// transform, which is replayed. With gCarCount 4 this gives 4*2*5+3 = 43, and both arrays
		// must hold at least that many entries.
		totalReplayObjectCount= gameGlobals.gCarCount * 2 * 5 + replayObjectCountNC;
		for (int i=0; i<totalReplayObjectCount; i++) {
			allTargetTransforms[i].renderer.enabled= false;
			allSourceTransforms[i].renderer.enabled= true;
		}
		arabaAltiGosterge.renderer.enabled= true;
		jBallShadow.changeToNormalPlay();
		jJeepShadow1.changeToNormalPlay();
		jJeepShadow2.changeToNormalPlay();
		jJeepShadow3.changeToNormalPlay();
		jJeepShadow4.changeToNormalPlay();
		jJeepShadow5.changeToNormalPlay();
		jJeepShadow6.changeToNormalPlay();
		jJeepShadow7.changeToNormalPlay();
		jJeepShadow8.changeToNormalPlay();
	}
	
	/// <summary>
	/// Restarts the stored replay from its first frame with the chosen camera. It passes false so
	/// that it also restarts when a replay is already showing, and it resets firstPlay so the
	/// look-at point snaps instead of easing.
	/// </summary>
	public void replayReplay(int cameraPosition) {
		whichCamId= cameraPosition;
		
		firstPlay= true;
		lastReplayClickedTime= Time.time;
		setReplayCameraPosition(cameraPosition);
		
		replayPreviousRecord(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		// A touch above y 60 ends the replay, so touches on the lowest strip of the screen do not
		// end it.
		for (int i = 0; i < iPhoneInput.touchCount; i++) {
			iPhoneTouch touch= iPhoneInput.GetTouch(i);
			if (touch.phase== iPhoneTouchPhase.Began) {
				if (touch.position.y > 60 && previousReplayStatus== REPLAY_STATUS_PREVIOUSREPLAY) {
					escReplay();	
				}					
				
			}
			
		}
		
		if (Input.GetButton("esc")
				|| Input.GetButton("Jump")) {
			if (previousReplayStatus== REPLAY_STATUS_PREVIOUSREPLAY) {
				escReplay();
			}
		} 
		
		
		// Playback uses realtimeSinceStartup because replayPreviousRecord sets timeScale to 0.
		// Frames advance roughly once per 1.1 fixed steps.
		if (previousReplayStatus== REPLAY_STATUS_PREVIOUSREPLAY && (Time.realtimeSinceStartup - lastUpdateTime) > 1.1f * Time.fixedDeltaTime) {
			lastUpdateTime= Time.realtimeSinceStartup;
			previousReplayPoint();
		}
				

	}
	
	void FixedUpdate () {
		if (replayStatus== REPLAY_STATUS_RECORD) {
			recordPoint();
		} 
	}
	
	public void initializeAndStartRecord() {
		carTransPoints= new JCarWheelPoint[maxPoints];
		index= 0;
		replayStatus= REPLAY_STATUS_RECORD;
	}

	public void stopRecord() {
		// Guards against copying the buffer twice. The playback range depends on index, which is
		// only reset by initializeAndStartRecord.
		if (replayStatus== REPLAY_STATUS_DONT) return;
		
		replayStatus= REPLAY_STATUS_DONT;
		
		previousGoalCarTransPoints= new JCarWheelPoint[maxPoints];
		
		for (int i=0; i<carTransPoints.Length; i++) {
			previousGoalCarTransPoints[i]= carTransPoints[i];
		}
		
		// Before the buffer wraps, frames 1 to index-1 are played. Once it wraps, playback starts
		// one past the newest slot. With maxPoints 400 and index 950, the cursor runs from 951
		// (slot 151) to 1349 (slot 149), and slot 149 holds the last frame recorded.
		if (index < maxPoints) {
			previousReplayindex= 1;
			previousReplayMaxPoints= index;
		} else {
			previousReplayindex= index + 1;
			previousReplayMaxPoints= index + maxPoints;
		}
		
	}

	private void recordPoint() {
		
		int i= index % maxPoints;

		
		// Even entries hold world positions and odd entries hold Euler angles, so object j lives
		// at 2j and 2j+1.
		Vector3[] allPos= new Vector3[totalReplayObjectCount * 2];
		for (int j=0; j < totalReplayObjectCount; j++) {
			allPos[j*2]= allSourceTransforms[j].position;
			allPos[j*2+1]= allSourceTransforms[j].rotation.eulerAngles;
			
		}
		
		carTransPoints[i].vect= allPos;	
	
		index++;

	}
	
	
	public void replayPreviousRecord (bool controlIfReplaying) {
		if (previousGoalCarTransPoints == null) return;
		// When controlIfReplaying is true, a replay that is already running is left alone and the
		// camera resets to position 1.
		if (controlIfReplaying && previousReplayStatus== REPLAY_STATUS_PREVIOUSREPLAY) return;	
		if (controlIfReplaying) {
			whichCamId= 1;
			setReplayCameraPosition(whichCamId);
		}
		
		previousReplayStatus= REPLAY_STATUS_PREVIOUSREPLAY;
		tempPreviousReplayindex= previousReplayindex;
		mainCam.enabled= false;
		replayCam.enabled= true;
		for (int i=0; i<totalReplayObjectCount; i++) {
			allTargetTransforms[i].renderer.enabled= true;
			allSourceTransforms[i].renderer.enabled= false;
		}
		arabaAltiGosterge.renderer.enabled= false;
		jBallShadow.changeToRePlay();
		jJeepShadow1.changeToRePlay();
		jJeepShadow2.changeToRePlay();
		jJeepShadow3.changeToRePlay();
		jJeepShadow4.changeToRePlay();
		jJeepShadow5.changeToRePlay();
		jJeepShadow6.changeToRePlay();
		jJeepShadow7.changeToRePlay();
		jJeepShadow8.changeToRePlay();
		
		gameHUD.resumeGame();

		// Saves the game status so escReplay can put it back.
		previousGameLogicControlStatus= gameLogicControl.gameStatus;

		Time.timeScale= 0f;
				
	}
	
	private void previousReplayPoint() {
		// Stops once the cursor reaches the exclusive end of the range worked out in stopRecord.
		if (tempPreviousReplayindex >= previousReplayMaxPoints) {
			escReplay();
			return;
		}
				
		int i= tempPreviousReplayindex % maxPoints;

		tempPreviousReplayindex++;
		
		Vector3[] allPos= previousGoalCarTransPoints[i].vect;
		for (int j=0; j<totalReplayObjectCount; j++) {
			// Object 0 steers the replay camera. The look-at point moves 30% of the way toward it
			// each frame, which smooths the camera.
			if (j==0) {
				if (firstPlay) {
					previousLookAtPosOfRepCamera= allPos[j*2];
					firstPlay= false;
				}
				
				previousLookAtPosOfRepCamera= Vector3.Lerp(previousLookAtPosOfRepCamera, allPos[j*2], 0.3f);
				
				replayCam.transform.LookAt(previousLookAtPosOfRepCamera);
			}
			allTargetTransforms[j].position= allPos[j*2];
			// The replayed targets, not the recorded sources, are moved, so recording data stays
			// separate from what is shown.
			allTargetTransforms[j].rotation= Quaternion.Euler(allPos[j*2+1]);
		}
	}

	private void escReplay() {
		mainCam.enabled= true;
		replayCam.enabled= false;
		previousReplayStatus= REPLAY_STATUS_DONT;
		for (int i=0; i<totalReplayObjectCount; i++) {
			allTargetTransforms[i].renderer.enabled= false;
			allSourceTransforms[i].renderer.enabled= true;
		}
		
		arabaAltiGosterge.renderer.enabled= true;
		
		jBallShadow.changeToNormalPlay();
		jJeepShadow1.changeToNormalPlay();
		jJeepShadow2.changeToNormalPlay();
		jJeepShadow3.changeToNormalPlay();
		jJeepShadow4.changeToNormalPlay();
		jJeepShadow5.changeToNormalPlay();
		jJeepShadow6.changeToNormalPlay();
		jJeepShadow7.changeToNormalPlay();
		jJeepShadow8.changeToNormalPlay();
		
		// Restores the status saved in replayPreviousRecord and reverses the camera, renderer and
		// shadow swaps made there.
		gameLogicControl.gameStatus= previousGameLogicControlStatus;
		gameHUD.pauseGame();		
	}
	
	private void setReplayCameraPosition(int whichCamera) {
		
		// Which set of camera spots is used depends on who scored. An id outside 1 to 5, or
		// neither flag set, leaves the camera where it is.
		if (gameLogicControl.isMyTeamScoredGoal) {
			switch (whichCamera) {
			case 1:
				replayCam.transform.position= myReplayCameraPos1.position;
				break;
			case 2:
				replayCam.transform.position= myReplayCameraPos2.position;
				break;
			case 3:
				replayCam.transform.position= myReplayCameraPos3.position;
				break;
			case 4:
				replayCam.transform.position= myReplayCameraPos4.position;
				break;
			case 5:
				replayCam.transform.position= myReplayCameraPos5.position;
				break;
			}	
		} else if (gameLogicControl.isOppTeamScoredGoal) {
			switch (whichCamera) {
			case 1:
				replayCam.transform.position= oppReplayCameraPos1.position;
				break;
			case 2:
				replayCam.transform.position= oppReplayCameraPos2.position;
				break;
			case 3:
				replayCam.transform.position= oppReplayCameraPos3.position;
				break;
			case 4:
				replayCam.transform.position= oppReplayCameraPos4.position;
				break;
			case 5:
				replayCam.transform.position= oppReplayCameraPos5.position;
				break;
			}	
		} 
	}
	
}
