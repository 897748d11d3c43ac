/*
 * Lets the object attach itself to a car when a crash happens, then sends it back to its start
 * point after two seconds. It also sets the torque of all four cars, restores the cars that are
 * still alive, and decides whether the game is lost or won. Update is empty, so detaching after a
 * crash, health checks and car resets happen only when their public methods are called.
 */
using UnityEngine;

public class JBallScript : MonoBehaviour {

	public JDavsanKacPoint[] targets;
	public bool isFlagCaptured = false;
	float flagCapturedTime;
	
	public JCarFlagScript myJeep;
	public JCarFlagScript opp1;
	public JCarFlagScript opp2;
	public JCarFlagScript opp3;
	
	public GameObject targetFlag;
	GameHUD gameHUD;
	GameGlobals gameGlobals;
	
	public AudioClip soundCapture;
	public AudioClip soundRelease;
	
	GameLogicControl gameLogicControl;
	
	ReSpawn reSpawn;
	
	public bool isCrahed = false;
	float lastCrashedTime;
	
	public Transform startPosition;

	// Use this for initialization
	void Start () {
		targets = (JDavsanKacPoint[]) FindObjectsOfType(typeof(JDavsanKacPoint));
		gameHUD = (GameHUD)FindObjectOfType(typeof(GameHUD) );
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals) );
		
		reSpawn = (ReSpawn)FindObjectOfType(typeof(ReSpawn) );
		
		// startAnyPoint needs startPosition and all four car references assigned, and it uses no
		// lookup done after it.
		startAnyPoint();
		
		isFlagCaptured = false;
		
		gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl) );
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Attaches the ball to obj at obj's pose. controlLastCrashTimeAndRestart detaches it and
	/// returns it to the start after two seconds.
	/// </summary>
	public void crashed(GameObject obj) {
		transform.position = obj.transform.position + new Vector3(0,0,0);
		transform.rotation = obj.transform.rotation;
		transform.parent = obj.transform;
		
		isCrahed = true;
		lastCrashedTime = Time.time;
		
		reSpawn.FireEffect();
	}
	
	public void controlLastCrashTimeAndRestart() {
		// For example, after a crash at t=5, the first call made after t=7 detaches the object and
		// sends it back.
		if(isCrahed && ((Time.time - lastCrashedTime) > 2)) {
			isCrahed = false;
			// Clearing the parent stops the object following the car before it moves back to its
			// start.
			transform.parent = null;
			
			startAnyPoint();
		}
	}
	
	/// <summary>
	/// Each call gives the player's car 700 torque and every opponent 750.
	/// </summary>
	public void startAnyPoint() {
		transform.position = startPosition.position;
		
		((JCar)myJeep.GetComponent(typeof(JCar))).torque = 700;
		((JCar)opp1.GetComponent(typeof(JCar))).torque = 750;
		((JCar)opp2.GetComponent(typeof(JCar))).torque = 750;
		((JCar)opp3.GetComponent(typeof(JCar))).torque = 750;
	}
	
	/// <summary>
	/// Only cars with health above zero go back to 100 health and have their position reset; dead
	/// cars are left as they are.
	/// </summary>
	public void resetCars() {
		if(((JCarScore)myJeep.GetComponent(typeof(JCarScore) )).health > 0) {
			((JCarScore)myJeep.GetComponent(typeof(JCarScore) )).health = 100;
			((JFlipBackAndStartPosControl) myJeep.GetComponent(typeof(JFlipBackAndStartPosControl) )).resetCar();
		}
		if(((JCarScore)opp1.GetComponent(typeof(JCarScore) )).health > 0) {
			((JCarScore)opp1.GetComponent(typeof(JCarScore) )).health = 100;
			((JFlipBackAndStartPosControl) opp1.GetComponent(typeof(JFlipBackAndStartPosControl) )).resetCar();
		}
		if(((JCarScore)opp2.GetComponent(typeof(JCarScore) )).health > 0) {
			((JCarScore)opp2.GetComponent(typeof(JCarScore) )).health = 100;
			((JFlipBackAndStartPosControl) opp2.GetComponent(typeof(JFlipBackAndStartPosControl) )).resetCar();
		}
		if(((JCarScore)opp3.GetComponent(typeof(JCarScore) )).health > 0) {
			((JCarScore)opp3.GetComponent(typeof(JCarScore) )).health = 100;
			((JFlipBackAndStartPosControl) opp3.GetComponent(typeof(JFlipBackAndStartPosControl) )).resetCar();
		}
	}
	
	public void controlHealths() {
		// There is no early return here, so if all three opponents are also dead, the later check
		// overwrites the status with GAME_WON.
		if(((JCar)myJeep.GetComponent(typeof(JCar) )).isDead) {
			gameLogicControl.gameStatus = GameLogicControl.GAME_OVER;
			
		}
				
		if(((JCar)opp1.GetComponent(typeof(JCar) )).isDead && ((JCar)opp2.GetComponent(typeof(JCar) )).isDead && ((JCar)opp3.GetComponent(typeof(JCar) )).isDead) {
			gameLogicControl.gameStatus = GameLogicControl.GAME_WON;
			
			// For example, round 4 gives (10 - 4) * 3000 = 18000, so 118000 is added to
			// carryScore; rounds above 10 make the bonus negative.
			int bonus = (10 - gameLogicControl.gameRound) * 3000;
			((JCarScore)myJeep.GetComponent(typeof(JCarScore) )).carryScore = ((JCarScore)myJeep.GetComponent(typeof(JCarScore) )).carryScore + 100000 + bonus;
		}
	}
}
