using UnityEngine;

public class JBallCornerForce : MonoBehaviour {

	public Transform[] korners;
	public Rigidbody ball;

	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=0;i<korners.Length;i++) {
			Transform korner = korners[i];
			float distance = Vector3.Distance(korner.position, ball.position);
			// Within 20 units of a corner, the ball is pushed straight away from it. Pushes from
			// several nearby corners add up.
			if(distance < 20) {
				Vector3 pushDirection = ball.position - korner.position;
				pushDirection.Normalize();
				
				ball.AddForce(pushDirection * 10);	
			}
		}
	}
}
