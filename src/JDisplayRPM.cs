/*
 * Eases a needle about y toward MotorRPM times factor, or zero with the motor off; 3000 RPM
 * settles near 111.6 degrees.
 */
using UnityEngine;

public class JDisplayRPM : MonoBehaviour {
    public JCar car;
    private float reading;
    public float factor = .0372f;
    
    void Start() {
        
    }
    
    void Update() {
        reading = .8f * reading + .2f * (car.MotorRunning ? car.MotorRPM * factor : 0);
        transform.localRotation = Quaternion.Euler(0, reading, 0);
    }
}
