/*
 * Spins the assigned transform about its y axis by deltaAngle degrees whenever more than timeDelta
 * seconds have passed, checked each physics step.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

    public Transform transform;
	public float deltaAngle;
    public float timeDelta;
    public float lastTime;

	// Use this for initialization
	void Start () {
        // Overrides any inspector value for the step interval.
        timeDelta = 0.02f;   // 0.02 second = 20/1000 second
        lastTime  = Time.time;
	}
	
	void FixedUpdate () {

        if ( Time.time - lastTime > timeDelta) {
            lastTime = Time.time;
            transform.Rotate(0, deltaAngle, 0);
        }
       
     }
}
