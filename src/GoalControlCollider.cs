/*
 * Reports a goal for the side set by isMyTeam when an object named "ball" enters this trigger.
 */
using UnityEngine;

public class GoalControlCollider : MonoBehaviour {
	public bool isMyTeam;
	public JBallControlOutsideAndGoal jBallControlOutsideAndGoal;
	
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name== "ball") {
			jBallControlOutsideAndGoal.goalScored(isMyTeam);
		}    
	}
	
	
	
}
