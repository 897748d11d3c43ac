/*
 * On every frame, pushes the ball along z with a force of 10, away from a side marker it is closer
 * than 10 units to or has passed. kenar1 is checked first, so at most one push applies per frame.
 */
using UnityEngine;

public class JBallKenarForce : MonoBehaviour {

	public Transform kenar1;
	public Transform kenar2;
	public Rigidbody ball;
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(ball.position.z - kenar1.position.z < 10) {
			Vector3 pushDirection = new Vector3(0,0,1);
			
			ball.AddForce(pushDirection * 10);
			
		} else if(kenar2.position.z - ball.position.z < 10) {
			Vector3 pushDirection = new Vector3(0,0,-1);
			
			ball.AddForce(pushDirection * 10);
		}
	}
}
