/*
 * Eases a needle about x toward 0 for automatic or factor (35 degrees) for manual, 20% of the gap
 * per frame.
 */
using UnityEngine;

public class JDisplayGearMode : MonoBehaviour {
    public JRouteCar car;
    private float reading;
    public float factor = 35;
    
    void Start() {
        
    }
    
    void Update() {
        reading = .8f * reading + .2f * (car.automatic ? 0 : 1) * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
