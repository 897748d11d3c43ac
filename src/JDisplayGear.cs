/*
 * Eases a needle about x toward CurrentGear times factor, 20% of the gap per frame; gear 2 settles
 * at -72 degrees.
 */
using UnityEngine;

public class JDisplayGear : MonoBehaviour {
    public JCar car;
    private float reading;
    public float factor = -36;
    
    void Start() {
        
    }
    
    void Update() {
        reading = .8f * reading + .2f * car.CurrentGear * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
