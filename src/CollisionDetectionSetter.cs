/*
 * At start, sets only the ball's rigidbody to continuous dynamic collision detection; the jeep
 * rigidbodies are left unchanged.
 */
using UnityEngine;

public class CollisionDetectionSetter : MonoBehaviour
{
  
    public Rigidbody ball;
    public Rigidbody myJeep1;
    public Rigidbody myJeep2;
    public Rigidbody myJeep3;
    public Rigidbody myJeep4;
    public Rigidbody oppJeep1;
    public Rigidbody oppJeep2;
    public Rigidbody oppJeep3;
    public Rigidbody oppJeep4;
    void Start()
    {
        this.ball.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
    }

    void Update()
    {
        
    }

    
}
