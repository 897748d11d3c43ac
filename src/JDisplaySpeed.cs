/*
 * Points a speed needle from CurrentSpeed and turns odometer wheels from TotalDistance, one digit
 * per dial starting at the hundreds.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
    public JCar car;
    public Transform[] dials = null;
    public float factor = 1.2f;
    
    void Start() {
        
    }
    
    void Update() {
        transform.localRotation = Quaternion.Euler(0, car.CurrentSpeed * factor, 0);
        int distance = (int) car.TotalDistance;
        if (distance < 0) {
            distance = 100000000 + distance;
        }
        
        // A dial's carry fraction passes upward only while its digit is 9: for 1950, dial 0 turns
        // 342 degrees and dial 1 turns 54.
        int next = distance % 100;
        distance = distance / 100;
        for (int i = 0;i < dials.Length;i++) {
            int n = distance % 10;
            float angle = (n + next * .01f) * 36;
            if (n < 9) {
                next = 0;
            }
            distance = distance / 10;
            dials[i].localRotation = Quaternion.Euler(-angle, 0, 0);
        }
    }
}
