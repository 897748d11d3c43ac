/*
 * Turns a gauge needle about x to show the car's drive type, easing 20% of the way to the target
 * each frame.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour {
    public JCar car;
    private float reading;
    public float factor = 51;
    
    void Start() {
        
    }
    
    void Update() {
        int drive = 0;
        // Front is 0, all-wheel 1 and rear 2, so with factor 51 the needle settles at 0, 51 or 102
        // degrees.
        switch (car.wheelDrive) {
        case JWheelType.Front:
            drive = 0;
            break;
        case JWheelType.Back:
            drive = 2;
            break;
        case JWheelType.All:
            drive = 1;
            break;
        }
        reading = .8f * reading + .2f * drive * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
