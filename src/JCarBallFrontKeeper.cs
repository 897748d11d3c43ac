/*
 * Holds a ball in front of a car. Each physics step pulls the ball toward a point 2.3 units ahead
 * of the car and marks possession when it is within 1.7 units. The car's torque then switches
 * between with-ball and without-ball values that Start computes from difficulty and field type.
 * Whenever possession ends, loseTheBallAndPossessionControl adds the held time to the team's match
 * possession score.
 */
using UnityEngine;

public class JCarBallFrontKeeper : MonoBehaviour {

	public Rigidbody ball;
	public bool isBallMine; // benim vs benim değil demek //isBall My vs Not Mine
	GameLogicControl gameLogicControl;
	GameGlobals gameGlobals;
	JCarPlayer carPlayer;
	public bool isMyTeam;
	
	public float isBallMineStartTime;
	public float isBallMineAwayStartTime;
	public float isBallMineEndTime;
	public bool isGoalKeeper;
	
	public float turboStartTime;
	public bool isTurbo;
	
	Rigidbody myRigidBody;
	float forceCoef;
	
	float myCarWithBallTorque;
	float oppCarWithBallTorque;
	float myCarWithoutBallTorque;
	float oppCarWithoutBallTorque;
	
	bool isBallAwayAfterMine;
	float ballAssistCemberDistance=4.5f;
	
	float watchDistance = 3.2f;

	// Use this for initialization
	void Start () {
		gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		carPlayer = (JCarPlayer)GetComponent(typeof(JCarPlayer));
		myRigidBody = (Rigidbody)GetComponent(typeof(Rigidbody));
		
		isBallMine=false;
		ballAssistCemberDistance=4.5f;
		// Assist catch radius: 4.5 for opponents, 7.5 for this team before the field-type
		// overrides below.
		if(carPlayer.isMyTeam){ 
			ballAssistCemberDistance=7.5f;			
		}
		
		if(gameGlobals.gFieldType == 1){
			watchDistance = 2.5f;
			if(carPlayer.isMyTeam){ 
				ballAssistCemberDistance=4.5f;			
			}
		}
		else if(gameGlobals.gFieldType == 2){
			watchDistance = 2.8f;
			if(carPlayer.isMyTeam){ 
				ballAssistCemberDistance=5.5f;			
			}
		}
		else if(gameGlobals.gFieldType == 3){
			watchDistance = 3.2f;
			if(carPlayer.isMyTeam){ 
				ballAssistCemberDistance=7.5f;			
			}
		}
		
		
		forceCoef=500f;
		// Reads the inspector field isMyTeam, not carPlayer.isMyTeam used above.
		if(isMyTeam){ 
			forceCoef=500f;
		}
		else{
			// Example: hardDegree 5 gives 335+125 = 460.
			forceCoef = 335+25*gameGlobals.hardDegree;
		}
		
		myCarWithoutBallTorque = 480+gameGlobals.hardDegree*1;
		if(gameGlobals.hardDegree<5){
			// Example: hardDegree 3 gives 320+78 = 398.
			oppCarWithoutBallTorque = 320 + gameGlobals.hardDegree*26;
		}
		else if(gameGlobals.hardDegree==5){
			oppCarWithoutBallTorque = 460f;
		}
		else if(gameGlobals.hardDegree==6){
			oppCarWithoutBallTorque = 485f;
		}
		else if(gameGlobals.hardDegree==7){
			oppCarWithoutBallTorque = 495f;
		}
		else if(gameGlobals.hardDegree==8){
			oppCarWithoutBallTorque = 505f;
		}
		else if(gameGlobals.hardDegree==9){
			oppCarWithoutBallTorque = 515f;
		}else if(gameGlobals.hardDegree==10){
			oppCarWithoutBallTorque = 522f;
		}
		
		myCarWithBallTorque = 400f+1*gameGlobals.hardDegree;
		oppCarWithBallTorque = 264f + 22*gameGlobals.hardDegree;
	}
	
	void FixedUpdate () {
		
		
		Vector3 ballCarCheck = transform.position + transform.forward*2.3f;
		// Latched once the ball strays beyond 5.5 units, so the next pickup restarts the
		// pull-decay clock.
		if(!isBallAwayAfterMine && Vector3.Distance (ball.position, ballCarCheck) > 5.5f){
			isBallAwayAfterMine=true;
			Debug.Log("isBallAwayAfterMine = true;");
		}
		
		
		if(!gameGlobals.isFrontBallKeeper){
		    loseTheBallAndPossessionControl();
			return;
		}
		if(gameLogicControl.isGoalScored){
			loseTheBallAndPossessionControl();
		    return;
		}
		// Skips this step when the car's own check rejects keeping the ball, or when a teammate
		// holds it and this car does not.
		if(!carPlayer.controlToKeepBall()){
			return;
		}
		if(!isBallMine && carPlayer.controlIfMyTeamPlayerHasTheBall()){
			return;
		}
		
		//Top yakınarak yardımı alma.
		if(carPlayer.ballAssistedToMe && Time.time - carPlayer.ballAssistedTime <= 3.5f && Vector3.Distance (ball.position, ballCarCheck) < ballAssistCemberDistance){
			carPlayer.ballAssistedToMe = false;
			ball.velocity = myRigidBody.velocity;
	    	ball.position = new Vector3(ballCarCheck.x, ballCarCheck.y, ballCarCheck.z);
	    	
		}
		if (Vector3.Distance (ball.position, ballCarCheck) < watchDistance) {
			Vector3 dif = ballCarCheck - ball.position;
			dif.Normalize();
			// Keeps only a tenth of the vertical pull so the ball is drawn mostly along the
			// ground.
			dif.y*=0.1f;
			// Farther balls are pulled harder; at 2 units the multiplier is 2.5.
			float multipler = 0.5f+(Vector3.Distance(ball.position, ballCarCheck));
			
			float distAddFore = forceCoef;
			if(isBallMine){ // topu tutunca sonra azalması lazım..
				// While held, pull fades by 7 per second from the last re-pickup; with forceCoef
				// 500, after 20 s it is 360, floored at 50.
				distAddFore = Mathf.Max(forceCoef/10f, forceCoef - (Time.time-isBallMineAwayStartTime)*7f);
			}
			ball.AddForce(dif*distAddFore*multipler);
		}
		if (Vector3.Distance (ball.position, ballCarCheck) < 1.7) {
			
			if(!isBallMine){
				isBallMineStartTime = Time.time;
				if(isBallAwayAfterMine){
					isBallMineAwayStartTime = Time.time;					
				}
				isBallAwayAfterMine=false;
			}
			isBallMine = true;
			if(isMyTeam){
				((JCar)GetComponent(typeof(JCar))).torque = myCarWithBallTorque;
			}
			else{
				((JCar)GetComponent(typeof(JCar))).torque = oppCarWithBallTorque;
			}
		}
		else{
			// Also ends possession, adding time to the score if the ball was held.
			loseTheBallAndPossessionControl();
			if(isMyTeam){
				((JCar)GetComponent(typeof(JCar))).torque = myCarWithoutBallTorque;
			}
			else{
				((JCar)GetComponent(typeof(JCar))).torque = oppCarWithoutBallTorque;
			}
		}
	}
	
	public void loseTheBallAndPossessionControl(){
		// Only adds time while held, so repeated calls do not count twice.
		if(isBallMine){
			isBallMineEndTime = Time.time;
			if(isMyTeam){
				gameGlobals.myMatchPosessionScore+= (Time.time - isBallMineStartTime);				
			}
			else{
				gameGlobals.opponentMatchPosessionScore+= (Time.time - isBallMineStartTime);				
			}
		}
		isBallMine = false;
	}
	
	public void setTurbo(){
		// Turbo can be re-armed only 6 s after the last start.
		if(Time.time - turboStartTime > 6f){
			isTurbo = true;
			turboStartTime = Time.time;
		}
	}
	
	public float getHowLongBallMine(){
		// Measured from the last pickup, even when the ball is no longer held.
		return Time.time - isBallMineStartTime;
	}
}
