/*
 * Remembers where the ball starts in the scene. restartBall puts it back there with no linear or
 * angular motion and stamps GameGlobals.ballRestartTime.
 */
using UnityEngine;

public class JBallInitScript : MonoBehaviour {

	Vector3 startPosition;
	GameGlobals gameGlobals;
	
	// Use this for initialization
	void Start () {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals) );
		
		startPosition = transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void restartBall() {
		
		gameGlobals.ballRestartTime = Time.time;
			
		rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.angularVelocity = new Vector3(0,0,0);
		rigidbody.position = startPosition;
		// Continuous dynamic detection is set on each restart, so a fast ball is less likely to
		// pass through thin walls.
		rigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
	}
}
