/*
 * Moves a goalkeeper along y and z toward the ball inside its goal mouth, with speeds set by
 * difficulty, field type and team. Once every two seconds a random amount is taken off those
 * speeds. If the ball sits near the keeper for over three seconds with no goal scored, the ball is
 * restarted.
 */
using UnityEngine;

public class GoalKeeperControl : MonoBehaviour {
	public Transform ball;
	private Transform thisTransform;
	public Transform kale_kenar_z1;
	public Transform kale_kenar_z2;
	public Transform kale_kenar_y;
	public Transform karsi_kale_kenar_y;
	
	public bool isMyTeam;
	
	
	
	private GameGlobals gameGlobals;
	
	private float mainZSpeed;
	private float mainYSpeed;
	
	private float zSpeed;
	private float ySpeed;
	private Vector3 kale_orta;
	private float fieldLength;
	private float lastRandomSpeedCalcTime;
	
	private float stuckBeganTime;
	
	private JBallInitScript ballScript;
	private GameLogicControl gameLogicControl;
	// Use this for initialization
	void Start () {
		gameGlobals= (GameGlobals) GameObject.FindObjectOfType(typeof(GameGlobals));
		gameLogicControl= (GameLogicControl) GameObject.FindObjectOfType(typeof(GameLogicControl));
		ballScript= (JBallInitScript) GameObject.FindObjectOfType(typeof(JBallInitScript));
		
		if (isMyTeam) {
			// Speeds are Lerp factors applied every fixed step. Opponent keepers start slower but
			// gain more per hardDegree, so with hardDegree 10 and gFieldType 0 the z factor is
			// 0.28 for the own team and 0.33 for the opponent.
			mainZSpeed= 0.2f+gameGlobals.hardDegree*0.008f + gameGlobals.gFieldType * 0.003f;
			mainYSpeed= 0.2f+gameGlobals.hardDegree*0.007f + gameGlobals.gFieldType * 0.003f;
		} else {
			mainZSpeed= 0.11f+gameGlobals.hardDegree*0.022f + gameGlobals.gFieldType * 0.005f;
			mainYSpeed= 0.11f+gameGlobals.hardDegree*0.020f + gameGlobals.gFieldType * 0.005f;
		}
		
		
		zSpeed= mainZSpeed;
		ySpeed= mainYSpeed;
		
		kale_orta= ( kale_kenar_z1.position + kale_kenar_z2.position )/2;
		thisTransform= transform;
		
		fieldLength= Vector3.Distance(karsi_kale_kenar_y.transform.position, kale_kenar_y.transform.position);
		
		lastRandomSpeedCalcTime= Time.time;
	}
	
	private void controlBallisStuck() {
		if (! gameLogicControl.isGoalScored) {
			float distance= Vector3.Distance(ball.position, thisTransform.position);
			if (distance < 1.2f) {
				// stuckBeganTime is pushed forward whenever the ball is farther than 1.2 or a goal
				// has been scored, so only three seconds of closeness in a row trigger a restart.
				if (Time.time - stuckBeganTime > 3) {
					ballScript.restartBall();
				}
			} else {
				
				stuckBeganTime= Time.time;
			}			
		} else {
			
			stuckBeganTime= Time.time;
		}
	}
	
	void FixedUpdate () {
		controlBallisStuck();
		
		if (Time.time - lastRandomSpeedCalcTime > 2) {
			lastRandomSpeedCalcTime= Time.time;
			// Up to 0.08 is taken off each speed for the next two seconds, so the keeper reacts
			// unevenly.
			zSpeed= mainZSpeed - Random.value * 0.08f;
			ySpeed= mainYSpeed - Random.value * 0.08f;
		}
		
		float distance= Vector3.Distance(transform.position, ball.position);
		
		float y= Mathf.Lerp(transform.position.y, ball.position.y, ySpeed);
		// Keeps y at least 1.2 inside the kale_kenar_y edge and no lower than -43.
		y= Mathf.Min(y, kale_kenar_y.position.y -1.2f);
		y= Mathf.Max(y, -43);
		
		float z= Mathf.Lerp(transform.position.z, ball.position.z, zSpeed);
		// Keeps z 1.2 inside each post, with kale_kenar_z1 as the lower bound and kale_kenar_z2 as
		// the upper.
		z= Mathf.Max(z, kale_kenar_z1.position.z +1.2f);
		z= Mathf.Min(z, kale_kenar_z2.position.z -1.2f);
		
		// Blends the tracked z toward the goal centre in proportion to the ball's distance. With
		// fieldLength 100 and distance 25, the result is 25% centre and 75% tracked z, and at
		// distance 0 the keeper follows the ball fully.
		z= (kale_orta.z * distance + z*(fieldLength - distance)) / fieldLength;
		transform.position= new Vector3(transform.position.x, y, z );
		
	}
}
