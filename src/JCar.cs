using UnityEngine;

/// <summary>
/// The car itself: HandleMotor turns it, drives its rigidbody through the gearbox and keeps its
/// wheels from sliding sideways. JRouteCar (the subclass) decides steering, throttle and shifts.
/// </summary>
public class JCar : MonoBehaviour {
	// While set and inactive, JRouteCar gives no drive input.
	public GameObject checkForActive;

	public float torque = 480;
	public JWheelType wheelDrive = JWheelType.Back;
	public bool MotorRunning = true;
	public bool isDead;

	// The steer limit goes from the low-speed to the high-speed angle as the speed nears highSpeed.
	public float lowSpeedSteerAngle = 45;
	public float highSpeedSteerAngle = 25;
	public float highSpeed = 100;	// km/h
	public float curSteerAngle;

	public int CurrentGear = 1;	// 0 = reverse, 1.. forward
	public float MotorRPM;
	public float ekranRPM;
	public float CurrentSpeed;	// km/h
	public float TotalDistance;

	public bool lapsFinished;
	public int lapIndex;
	public int targetIndex;
	public float targetDistance;
	public int rank;

	protected GameGlobals gameGlobals;
	protected GameLogicControl gameLogicControl;
	protected GameHUDLog gameHUDLog;

	// Reverse, then forward gears 1-4. Each upshift at 2700 RPM lands above the 1500 RPM downshift.
	float[] gearRatios = { 2.5f, 2.5f, 1.8f, 1.3f, 1.0f };
	// Drive force per unit of torque * ratio, for the scene's Rigidbody mass of 1: torque 480
	// pulls 17 m/s2 in first gear and, against the resistance, tops out near 20 m/s in fourth.
	float forceScale = 0.014f;
	float resistance = 0.33f;	// rolling and air resistance, force per m/s
	float brakeDecel = 15f;	// m/s2 at full brake
	float wheelBase = 2.5f;
	float rpmPerSpeed = 130f;	// motor RPM per m/s at ratio 1
	float idleRPM = 900f;
	float maxRPM = 3500f;

	// JRouteCar has no Start of its own, so this one runs for it.
	void Start () {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
		gameHUDLog = (GameHUDLog)FindObjectOfType(typeof(GameHUDLog));
	}

	public void ShiftUp () {
		if (CurrentGear < gearRatios.Length - 1) {
			CurrentGear++;
		}
	}

	public void ShiftDown () {
		if (CurrentGear > 0) {
			CurrentGear--;
		}
	}

	/// <summary>
	/// steer -1..1 (positive turns right), throttle +1 drives (backwards in gear 0), -1 brakes.
	/// Called once per fixed step.
	/// </summary>
	public void HandleMotor (float steer, float throttle) {
		float dt = Time.fixedDeltaTime;
		Vector3 velocity = rigidbody.velocity;
		float forwardSpeed = transform.InverseTransformDirection(velocity).z;
		CurrentSpeed = velocity.magnitude * 3.6f;
		curSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, CurrentSpeed / highSpeed);

		// Turns like a bicycle model: the yaw rate grows with the speed, so the car does not turn
		// standing still; in reverse gear it turns the other way, like a real car backing up. (By
		// gear, not by rolling direction: JRouteCar backs up at full right steer whichever side the
		// target is on, and switching sign with the rolling direction traps it at 140 degrees.)
		steer = Mathf.Max(-1, Mathf.Min(1, steer));
		float turnSpeed = CurrentGear == 0 ? -Mathf.Abs(forwardSpeed) : Mathf.Abs(forwardSpeed);
		float yaw = steer * curSteerAngle * turnSpeed * dt / wheelBase;
		if (yaw != 0) {
			transform.rotation = Quaternion.AngleAxis(yaw, Vector3.up) * transform.rotation;
		}

		// Braking slows the car towards standing, never past it.
		if (throttle < 0) {
			float brake = brakeDecel * -throttle * dt;
			if (forwardSpeed > 0) {
				forwardSpeed = Mathf.Max(0, forwardSpeed - brake);
			} else {
				forwardSpeed = Mathf.Min(0, forwardSpeed + brake);
			}
		}
		// The wheels do not slide: only the speed along the (new) forward axis is kept.
		rigidbody.velocity = transform.forward * forwardSpeed + new Vector3(0, velocity.y, 0);

		float ratio = gearRatios[CurrentGear];
		MotorRPM = Mathf.Max(idleRPM, Mathf.Abs(forwardSpeed) * ratio * rpmPerSpeed);
		ekranRPM = MotorRunning ? MotorRPM : 0;

		Vector3 force = transform.forward * (-resistance * forwardSpeed);
		if (MotorRunning && throttle > 0) {
			float direction = CurrentGear == 0 ? -1 : 1;
			// Past maxRPM the motor stops pushing, but it always pulls against the way it rolls.
			float limiter = direction * forwardSpeed > 0 ? Mathf.Max(0, Mathf.Min(1, (maxRPM - MotorRPM) / 500)) : 1;
			force = force + transform.forward * (direction * torque * ratio * throttle * forceScale * limiter);
		}
		rigidbody.AddForce(force);

		TotalDistance += Mathf.Abs(forwardSpeed) * dt;
	}
}
