/*
 * Drives a JCar from the player's tilt and touch pad or toward a target point. FixedUpdate picks
 * the path; cars other than the player's always chase myTargetPosition. controlAutoCar turns the
 * target's bearing into steer, throttle and brake and runs the automatic gearbox, and both paths
 * end in HandleMotor. Knob position and pressed state are written into the shared gameGlobals.
 */
using UnityEngine;

public class JRouteCar : JCar {
	public JDavsanKacPoint davsanKacTarget;
	public Vector3 myTargetPosition;
	/// <summary>
	/// Per-step copy of the target, which a teammate near the player's car may move.
	/// </summary>
	public Vector3 myTargetPositionTemp;
	public Vector3 myTeamMyCarPosition;

	public bool isMyCar;
	public bool isMyTeam;
	// Whether or not to use an automatic gearbox
	public bool automatic = true;
	// RPM where car will change to the next higher gear
	public float shiftUpRPM = 2700;
	// RPM where car will change to the next lower gear
	public float shiftDownRPM = 1500;
	
	public bool horizontalOrientation = true;
	private float normalizedSpeed;
	
	public float lastBallFollowerChangeTime;
	public float followLeftRight;
	public float lastRandomPlaceCaculateTime;
	public bool isPressBall;
	public Rigidbody ball;

	void UpdateXX () {
	}
	
	/// <summary>
	/// Camera position 3 uses the touch pad to place a target around the car. Other cameras use
	/// tilt to steer and the pad for direction. Holding isPressBall overrides both and chases the
	/// ball.
	/// </summary>
	void FixedUpdate () {
		
				
		if (isMyCar) {
				
				if(gameGlobals.carCameraPosition != 3){
					gameGlobals.carJoystickX = 50.0f;
					
					if(isPressBall){
						
						// Aims half a second ahead of the ball: a ball at x=10 moving 4 per second
						// in x gives a target x of 12.
						myTargetPosition = ball.position + ball.velocity * .5f;
						controlAutoCar(true);
					}else{
						controlMyCar();
					}
				}else if(gameGlobals.carCameraPosition == 3){
					gameGlobals.carJoystickX = 50.0f;		
					
					gameGlobals.carJoystickY = 90.0f;		
					
					if(isPressBall){
						myTargetPosition = ball.position + ball.velocity * .5f;
						controlAutoCar(true);
					}else{
						// With no touch, controlAutoCar gets false and the motor receives zero
						// steer and throttle.
						bool isInput = calculateMyTargetPosition();
						controlAutoCar(isInput);
					}
				}
				
			} else {
				controlAutoCar(true);
			}
	
	}

	
	/// <summary>
	/// Sets a fixed landscape or portrait resolution, only for the player's car.
	/// </summary>
	void Awake () {
		normalizedSpeed = 0.8f;
		if (isMyCar) {
			if (horizontalOrientation) {
				Screen.SetResolution(480, 320, true);	
			} else {
				Screen.SetResolution(320, 480, true);	
			}
			

		}
	}
	
	
	/// <summary>
	/// Within 5 units of the player's car, moves the target 15 units out along the sum of the
	/// away-from-player and player-to-target vectors. Car (3,0,0), player at origin, target
	/// (0,0,4): the sum (3,0,4) normalizes to (0.6,0,0.8), giving (12,0,12).
	/// </summary>
	void controlMyTeamCarIsVeryNearToMyCar(){
		if(Vector3.Distance(myTeamMyCarPosition,this.transform.position) < 5.0f){
								Vector3 difVector = this.transform.position - myTeamMyCarPosition;
								Vector3 difTargetVector = myTargetPosition - myTeamMyCarPosition;
								Vector3 resultVector = difVector + difTargetVector;
								resultVector.Normalize();
								myTargetPositionTemp = this.transform.position + (resultVector * 15);
								
							}
	}
	
	void controlAutoCar(bool isInput) {
		float steer = 0;
		float throttle = 0;
		bool breaker = false;
		if(gameLogicControl.isToDriveCar && isInput){
			// Reset every step so an earlier teammate redirect does not carry over.
			myTargetPositionTemp = myTargetPosition;
			if(!isMyCar && isMyTeam){
				controlMyTeamCarIsVeryNearToMyCar();
			}
			float angleVerticalToforward = 0.0f;
			Vector3 localTargetToMe;
			float distToTarget = Vector3.Distance(transform.position,myTargetPositionTemp);
			
			// The active-check block below clears this brake, so it lasts only when checkForActive
			// exists and is inactive.
			if(distToTarget < 5.0f){
				breaker = true;
			}
			
			float minDistance = 1000.0f;
			
			int minDistanceIndex = -1;
			localTargetToMe = transform.InverseTransformPoint(myTargetPositionTemp);
			// Bearing from the car's forward axis, positive to the right: a target at local
			// (1,0,1) gives 45 degrees.
			angleVerticalToforward = Mathf.Atan2(localTargetToMe.x, localTargetToMe.z) * Mathf.Rad2Deg;
			
			
			// Multiplies speed by 3.6: 20 m/s reads as 72 km/h.
			float carSpeed = rigidbody.velocity.magnitude * 3600 / 1000;
			
			// Blends steering range from low-speed to high-speed angle; Lerp clamps at highSpeed
			// and above.
			curSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, carSpeed / highSpeed);
			if(checkForActive == null || checkForActive.active ){
				steer = 0;
				// Past a 1.4 degree dead zone, steer takes the angle's sign with size 0.3 +
				// |angle|/180, so 90 degrees gives 0.8.
				if(Mathf.Abs(angleVerticalToforward) > 1.4){
			
					if(angleVerticalToforward > 0){
						steer = 0.3f + 1.0f * (Mathf.Abs(angleVerticalToforward) / 180);
					}else{
						steer = -0.3f - 1.0f * (Mathf.Abs(angleVerticalToforward) / 180);
					}
				}
				
				// A target more than 140 degrees off is approached backing up with full steering.
				if(Mathf.Abs(angleVerticalToforward) < 140){
					throttle = 1;
					
				}else{
					throttle = -1;
					steer = 1;
				}
				
				breaker = false;
				
				
				// Above 70 km/h a bearing more than 3 degrees off brakes; above 130 km/h more than
				// 2.4 degrees also cuts throttle.
				if(Mathf.Abs(angleVerticalToforward) > 3 && carSpeed > 70){
					breaker = true;
				}
				
				if(Mathf.Abs(angleVerticalToforward) > 2.4 && carSpeed > 130){
					throttle = 0.0f;
				}
			}
			// Gear 0 acts as reverse and 1 as first; one shift per step at most, the first
			// matching rule winning.
			if (automatic && CurrentGear == 1 && throttle < 0) {
				ShiftDown();
			} else if (automatic && CurrentGear == 0 && throttle > 0) {
				ShiftUp();
			} else if (automatic && MotorRPM > shiftUpRPM && throttle > 0) {
				ShiftUp();	
			} else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) {
				ShiftDown();	
			}
				// Reverse gear
			if (automatic && CurrentGear == 0) {
				// In reverse, a backing-up request of -1 reaches the motor as +1.
				throttle = -throttle;
			}
			
			
			// The brake wins over everything, setting throttle to -1 after the reverse flip.
			if(breaker){
				throttle = -1.0f;
			}
		}
		
		
		// This also runs when driving is off or input is false, with steer and throttle both 0.
		HandleMotor(steer, throttle);

	}
	
	public void setMyCarChange(){
	
		normalizedSpeed = 0.8f;
		gameGlobals.normalizedSpeed = normalizedSpeed;
	}
	
	/// <summary>
	/// Reads a touch in the 260-pixel square at the screen's bottom-left, with the pad centre at
	/// (70,70), as a target offset from the car. Returns whether such a touch was found; without
	/// one the target is the car's own position.
	/// </summary>
	bool calculateMyTargetPosition(){
				

		bool isInputSet = false;
		gameGlobals.isJoyStickPressed = false;
								if(gameLogicControl.isToDriveCar){
									if (checkForActive == null || checkForActive.active ) {
								
									myTargetPosition = transform.position;
									
									for(int i=0;i < iPhoneInput.touchCount;i++){		
										iPhoneTouch touch = iPhoneInput.GetTouch(i);
										if(touch.position.x > 0){
											if(touch.position.x < 260){	
												if(touch.position.y > 0){	
													if(touch.position.y < 260){	
														gameGlobals.isJoyStickPressed = true;
														isInputSet = true;
														Vector3 myTargetDif = new Vector3(0,0,0);
														
														float touchPosX = touch.position.x - 70;
														
														float touchPosY = touch.position.y -  70;
													
														if(touch.position.y > 70){
														// Offsets are 10 units per 70 pixels, capped at 10:
														// a touch at (105,140) gives x +5 and z +10.
														myTargetDif.z += Mathf.Min(10.0f,10.0f * touchPosY / 70);
														}else{
														myTargetDif.z += Mathf.Max(-10.0f,10.0f * touchPosY / 70);
														}
														if(touch.position.x > 70 ){
															myTargetDif.x = myTargetDif.x + Mathf.Min(10.0f,10.0f * touchPosX / 70);
														}else{
															myTargetDif.x = myTargetDif.x + Mathf.Max(-10.0f,10.0f * touchPosX / 70);
														}
														
														
														// Rounds 1 and 3 add the offset; other rounds
														// subtract it.
														if(gameLogicControl.gameRound == 1.0f || gameLogicControl.gameRound == 3.0f){
															myTargetPosition = myTargetPosition + myTargetDif;
														}else{
															myTargetPosition = myTargetPosition - myTargetDif;
														}
														
														// The drawn knob is held within 54 pixels of centre
														// and shifted by (-20,+20): offset (108,0) draws at
														// (104,90).
														float touchPosLengthSimulated = Mathf.Sqrt(touchPosX*touchPosX + touchPosY*touchPosY);
														
														if(touchPosLengthSimulated > 54.0f){
															gameGlobals.carJoystickX = 70.0f + (touchPosX * 54.0f / touchPosLengthSimulated) - 20.0f;
															gameGlobals.carJoystickY = 70.0f + (touchPosY * 54.0f / touchPosLengthSimulated) + 20.0f;
														}else{
															gameGlobals.carJoystickX = touch.position.x - 20.0f;
															gameGlobals.carJoystickY = touch.position.y + 20.0f;
													
														}
														
														
													}
												}
											}	
										}	
									}
									
						
									}
								}
		return isInputSet;
	
	}	
	/// <summary>
	/// Tilt sets steer from the y acceleration times 2; the pad only sets the direction from the
	/// knob's y.
	/// </summary>
	private void controlMyCar() {
		float steer = 0;
		float throttle = 0;
		bool breaker = false;
		gameGlobals.isJoyStickPressed = false;
		
		gameGlobals.carJoystickX = 50.0f;
		
		
		if(gameLogicControl.isToDriveCar){
								if (checkForActive == null || checkForActive.active ) {

					// An acceleration y of -0.25 gives steer 0.5.
					steer = -iPhoneInput.acceleration.y * 2;

					gameGlobals.carJoystickX = 50.0f;
					
					
								for(int i=0;i < iPhoneInput.touchCount;i++){		
									iPhoneTouch touch = iPhoneInput.GetTouch(i);
									if(touch.position.x > 0){
										if(touch.position.x < 260){	
											if(touch.position.y > 0){	
												if(touch.position.y < 260){	
													gameGlobals.isJoyStickPressed = true;
													
													float touchPosX = (touch.position.x - 70);
														
													float touchPosY = (touch.position.y - 70);
													
													throttle = 0;
													if(touch.position.y > 70){
														throttle = 1;
													}else{
														throttle = -1;
													}
													
													float touchPosLengthSimulated = Mathf.Sqrt(touchPosX*touchPosX + touchPosY*touchPosY);
													
													
													if(touchPosLengthSimulated > 54.0f){
														gameGlobals.carJoystickY = 70.0f + ((touchPosY * 54.0f) / touchPosLengthSimulated) + 20.0f;
													}else{
														gameGlobals.carJoystickY = touch.position.y + 20.0f;
													}
													
													gameGlobals.carJoystickX = 50.0f;
													
												}
											}
										}	
									}	
								}
								// With no touch, a knob left more than 30 pixels from 90 jumps to
								// full deflection, keeping the direction latched (130 becomes
								// 144); otherwise it re-centres.
								if(gameGlobals.isJoyStickPressed == false){
									
									if(gameGlobals.carJoystickY > 90.0f + 30.0f){
										gameGlobals.carJoystickY = 90.0f +(1.0f * 54.0f);
									}else if(gameGlobals.carJoystickY < 90.0f - 30.0f){
										gameGlobals.carJoystickY = 90.0f - (1.0f * 54.0f);
									}else{
										gameGlobals.carJoystickY = 90.0f;
									}
								}	
							
							throttle = 0;
							// Throttle is only the sign of the knob's offset from 90.
							if(gameGlobals.carJoystickY > 90.0f){
								throttle = 1;
							}else if(gameGlobals.carJoystickY < 90.0f){
								throttle = -1;
							}
						
						}
						// Unlike controlAutoCar, any gear from first up shifts down on negative
						// throttle.
						if (automatic && CurrentGear >= 1 && throttle < 0) {
							ShiftDown();
						} else if (automatic && CurrentGear == 0 && throttle > 0) {
							ShiftUp();
						} else if (automatic && MotorRPM > shiftUpRPM && throttle > 0) {
							ShiftUp();	
						} else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) {
							ShiftDown();	
						}
						// Reverse gear
						if (automatic && CurrentGear == 0) {
							throttle = -throttle;
						}
						
						
						
						if(breaker){
							throttle = -1.0f;
						}
				}
		// Steering range and HandleMotor still run when driving is off, with zero steer and
		// throttle.
		float carSpeed = rigidbody.velocity.magnitude * 3600 / 1000;
		
		curSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, carSpeed / highSpeed);
		HandleMotor(steer, throttle);
		
	}
	
	
	
	/// <summary>
	/// Writes the km/h speed to the HUD log and caps ekranRPM at 6500.
	/// </summary>
	void updateRotationMeter() {
		float carSpeed = rigidbody.velocity.magnitude * 3600 / 1000;
		
		gameHUDLog.logText = " - " + carSpeed;
		ekranRPM = Mathf.Min(ekranRPM,6500);
		
	}
}
