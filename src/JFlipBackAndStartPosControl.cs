/*
 * Puts a car back on a kickoff marker and rights it when it is tipped over. resetCar chooses the
 * marker from the car's role and the scored-goal flags, stops its motion and restores the rotation
 * recorded in Start. Update rights a tipped car either on the R key or, with autoFlip, after it
 * has stayed tipped for 2.5 seconds.
 */
using UnityEngine;

public class JFlipBackAndStartPosControl : MonoBehaviour {
    // if enabled automatically flip car back when it gets turned over
    public bool autoFlip = false;
    private int counter;
    private Vector3 startRotation;
    private Vector3 startPosition;
	public Transform startGoalKeeper;
	public Transform startAttackGoal;
	public Transform startAttackEat;
	public bool amIOpponent;
	private GameLogicControl gameLogicControl;
	private JCarPlayer myCarPlayer;


    float flipTime = 0;
    void Start() {
        startPosition = transform.position;
        // Every resetCar call reuses this rotation.
        startRotation = transform.rotation.eulerAngles;
	
		gameLogicControl = (GameLogicControl) FindObjectOfType(typeof(GameLogicControl));
		myCarPlayer = (JCarPlayer) GetComponent(typeof(JCarPlayer));
    }
    
	public void resetCar(){
	
		Vector3 pos;
		// Game position 2 goes to the keeper marker on either team; other cars use the goal marker
		// if their side's scored flag is set, else the eat marker.
		if(myCarPlayer.myGamePosition == 2){
			pos = startGoalKeeper.position;
		}else if(!amIOpponent){
			if(gameLogicControl.isMyTeamScoredGoal){
				pos = startAttackGoal.position;
			}else{
				pos = startAttackEat.position;
			}
		}else{
			if(gameLogicControl.isOppTeamScoredGoal){
				pos = startAttackGoal.position;
			}else{
				pos = startAttackEat.position;
			}
		
		}
		
        rigidbody.angularVelocity = new Vector3(0, 0, 0);
        rigidbody.velocity = new Vector3(0, 0, 0);
        transform.position = pos;
        transform.localRotation = Quaternion.Euler(startRotation);
	
	
	}
    
    void Update() {
        // auto-erecting
        if (autoFlip == false) {
            // tlocal.y is the cosine of the angle between the car's up and world up; below 0.5
            // means tilted more than 60 degrees.
            Vector3 tlocal = transform.InverseTransformDirection(Vector3.up);
            if (tlocal.y < .5f && Input.GetKeyDown("r")) {
                rigidbody.velocity = new Vector3(0, 0, 0);
                Vector3 t = transform.localRotation.eulerAngles;
                t.x = 0;
                // Only yaw is kept, nudged 5 degrees per unit of Horizontal input and wrapped to 0
                // to 360; the car is lifted one unit to clear the ground.
                t.y = Mathf.Repeat(t.y + Input.GetAxis("Horizontal") * 5, 360);
                t.z = 0;
                transform.localRotation = Quaternion.Euler(t);
                transform.localPosition = transform.localPosition + Vector3.up;
            }
        } else {
            Vector3 tlocal = transform.InverseTransformDirection(Vector3.up);
            if (tlocal.y < .5f) {
                counter++;

                // The first tipped frame records the time; any upright frame clears counter, so
                // the 2.5 seconds must be unbroken.
                if (counter == 1) {
                    flipTime = Time.time;
                }
                if (counter > 1 && Time.time - flipTime > 2.5f) {
                    rigidbody.velocity = new Vector3(0, 0, 0);
                    Vector3 t = transform.localRotation.eulerAngles;
                    t.x = 0;
                    t.y = Mathf.Repeat(t.y + Input.GetAxis("Horizontal") * 5, 360);
                    t.z = 0;
                    transform.localRotation = Quaternion.Euler(t);
					transform.localPosition = transform.localPosition + Vector3.up;
                    counter = 0;
                }
            } else {
                counter = 0;
            }
        }
    
    }
}
