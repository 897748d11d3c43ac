/*
 * Keeps the ball inside a rectangular pitch on each physics step: it bounces the ball off the side
 * lines and the end lines, times how long the ball stays out, and damps it after a goal. The pitch
 * edges and the goal mouths are read from marker transforms. Past either end line, the ball may
 * travel on only inside its goal mouth's z span, up to that goal's back marker. goalScored records
 * a goal once in the shared GameGlobals scores and GameLogicControl flags. Start clears the match
 * scores and needs GameLogicControl, GameGlobals and JBallInitScript in the scene.
 */
using UnityEngine;

public class JBallControlOutsideAndGoal : MonoBehaviour {

	public Transform kenarx1;
	public Transform kenarx2;
	public Transform kenarz1;
	public Transform kenarz2;

	public Transform kale1_kenarz1;
	public Transform kale1_kenarz2;
	public Transform kale1_kenarx1;
	
	public Transform kale2_kenarz1;
	public Transform kale2_kenarz2;
	public Transform kale2_kenarx1;

	public Transform cam;

	public Rigidbody ball;

	/// <summary>
	/// These are cleared and worked out again on every FixedUpdate, so they only describe the
	/// current step.
	/// </summary>
	bool ballOutsideX = false;
	bool ballOutsideZ = false;
	bool ballOutsideY = false;

	/// <summary>
	/// Ball position from the previous physics step, after any correction; a bounce restores the
	/// offending axis from it.
	/// </summary>
	Vector3 oldposition;
	
	public Transform kale1;
	public Transform kale2;

	GameLogicControl gameLogicControl;
	GameGlobals gameGlobals;
	
	public AudioClip audioGoal;
	public AudioClip audioGoal2;
	
	/// <summary>
	/// Time the ball first went out in the current out period; ballIsOutXY stops later out steps
	/// from overwriting it.
	/// </summary>
	public float ballOutTime;
	public bool ballIsOutXY;	
	JBallInitScript ballScript;
	public float groundYPos;
	
	// Use this for initialization
	void Start () {
		gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl) );
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals) );
		ballScript = (JBallInitScript)FindObjectOfType(typeof(JBallInitScript) );
		gameGlobals.myMatchGoalScore = 0;
		gameGlobals.opponentMatchGoalScore = 0;

		gameGlobals.myMatchPosessionScore = 0;
		gameGlobals.opponentMatchPosessionScore = 0;

		ballOutTime = Time.time;
		ballIsOutXY = false;
		// A ball that falls below y = -50 counts as out, which starts the restart timer, but it is
		// not bounced.
		groundYPos = -50;
	}
	
	void FixedUpdate () {
		
		ballOutsideX = false;
		ballOutsideZ = false;
		ballOutsideY = false;
		
		if(transform.position.y < groundYPos) {
			ballOutsideY = true;
		}
		
		// Beyond this end line, a ball outside the goal mouth's z span is treated as z-out and
		// bounces on z. Inside the span it is x-out only once it passes kale1_kenarx1.
		if(transform.position.x > kenarx1.position.x) {
			if(transform.position.z < kale1_kenarz1.position.z) {
				ballOutsideZ = true;
			}
			if(transform.position.z > kale1_kenarz2.position.z) {
				ballOutsideZ = true;
			}
			if(!ballOutsideZ) {
				if(transform.position.x > kale1_kenarx1.position.x) {
					ballOutsideX = true;
				}
			}

		}


		// This mirrors the block above for the end at lower x, so every comparison is reversed.
		if(transform.position.x < kenarx2.position.x) {
			if(transform.position.z < kale2_kenarz1.position.z) {
				ballOutsideZ = true;
			}
			if(transform.position.z > kale2_kenarz2.position.z) {
				ballOutsideZ = true;
			}
			if(!ballOutsideZ) {
				if(transform.position.x < kale2_kenarx1.position.x) {
					ballOutsideX = true;
				}
			}
		
		}
	
		// The side lines apply along the whole length of the pitch, goal areas included.
		if(transform.position.z > kenarz1.position.z) {
			ballOutsideZ = true;
		}
		if(transform.position.z < kenarz2.position.z) {
			ballOutsideZ = true;
		}
		
		// Flipping the velocity and restoring the old coordinate makes the bounce; for example, a
		// velocity of (5,0,2) becomes (-5,0,2).
		if(ballOutsideX) {
			ball.velocity = new Vector3(-ball.velocity.x, ball.velocity.y,ball.velocity.z);
			ball.position = new Vector3(oldposition.x,ball.position.y,ball.position.z);	
		}
		if(ballOutsideZ) {
			ball.velocity = new Vector3(ball.velocity.x,ball.velocity.y, -ball.velocity.z);
			ball.position = new Vector3(ball.position.x,ball.position.y,oldposition.z);	
		}
		oldposition = ball.position;
		
		
		
		// The ball is restarted only after more than 3 s out without a break; for example, out at
		// t=10 means a restart on the first step after t=13. Any in-bounds step ends the out
		// period.
		if(ballOutsideX || ballOutsideZ || ballOutsideY) {
			if(!ballIsOutXY) {
				ballOutTime = Time.time;
				ballIsOutXY = true;
			}
			if(Time.time - ballOutTime > 3) {
				ballScript.restartBall();
			}
		} else {
			ballIsOutXY = false;
		}
		
		// While a goal is pending, speed falls by 15% per physics step, for example 10, then 8.5,
		// then 7.225.
		if(gameLogicControl.isGoalScored) {
			rigidbody.velocity = rigidbody.velocity * 0.85f;
		}
	}
	
	/// <summary>
	/// Acts only while the game is running and no goal is pending, so repeated calls for one goal
	/// count once. isMyTeam true credits myMatchGoalScore. One of the two clips is chosen at random
	/// and played at the camera at half volume.
	/// </summary>
	public void goalScored(bool isMyTeam) {
		if(gameLogicControl.gameStatus == GameLogicControl.GAME_RUNNING && !gameLogicControl.isGoalScored) {
				if(gameGlobals.gGameSoundOn) {	
					if(Random.value<0.5) {
						AudioSource.PlayClipAtPoint(audioGoal, cam.transform.position,0.5f);
					} else {
						AudioSource.PlayClipAtPoint(audioGoal2, cam.transform.position,0.5f);
					}
				}
				
			// Both team flags are set in each branch, so exactly one of them ends up true.
			if(!isMyTeam) {
				gameLogicControl.isGoalScored = true;
				gameLogicControl.gameGoalScoredTime = Time.time;
				gameGlobals.opponentMatchGoalScore++;
				gameLogicControl.isMyTeamScoredGoal = false;
				gameLogicControl.isOppTeamScoredGoal = true;
			} else {
				gameLogicControl.isGoalScored = true;
				gameLogicControl.gameGoalScoredTime = Time.time;
				gameGlobals.myMatchGoalScore++;
				gameLogicControl.isMyTeamScoredGoal = true;
				gameLogicControl.isOppTeamScoredGoal = false;
			}
			
		}
	}

	/// <summary>
	/// Detects goals from position alone: past kale1 inside its mouth credits the opponent, and
	/// past kale2 at lower x credits my team. While a goal is pending it only damps speed by 12%
	/// and returns.
	/// </summary>
	void controlGoal1() {
		
		if(gameLogicControl.isGoalScored) {
			rigidbody.velocity = rigidbody.velocity * 0.88f;
			return;
		}
		
		if(gameLogicControl.gameStatus == GameLogicControl.GAME_RUNNING) {
			if(transform.position.x > kale1.position.x) {
				if(transform.position.z > kale1_kenarz1.position.z) {
					if(transform.position.z < kale1_kenarz2.position.z) {
						if(!gameLogicControl.isGoalScored) {
							if(gameGlobals.gGameSoundOn) {	
								if(Random.value<0.5) {
									AudioSource.PlayClipAtPoint(audioGoal, cam.transform.position,0.5f);
								} else {
									AudioSource.PlayClipAtPoint(audioGoal2, cam.transform.position,0.5f);
								}
							}
							gameLogicControl.isGoalScored = true;
							gameLogicControl.gameGoalScoredTime = Time.time;
							gameGlobals.opponentMatchGoalScore++;
							gameLogicControl.isMyTeamScoredGoal = false;
							gameLogicControl.isOppTeamScoredGoal = true;
						}
					}
				}
			}
			
			if(transform.position.x < kale2.position.x) {
				if(transform.position.z > kale2_kenarz1.position.z) {
					if(transform.position.z < kale2_kenarz2.position.z) {
						if(!gameLogicControl.isGoalScored) {
							if(gameGlobals.gGameSoundOn) {	
								if(Random.value<0.5) {
									AudioSource.PlayClipAtPoint(audioGoal, cam.transform.position,0.5f);
								} else {
									AudioSource.PlayClipAtPoint(audioGoal2, cam.transform.position,0.5f);
								}
							}
							gameLogicControl.isGoalScored = true;
							gameLogicControl.gameGoalScoredTime = Time.time;
							gameGlobals.myMatchGoalScore++;
							gameLogicControl.isMyTeamScoredGoal = true;
							gameLogicControl.isOppTeamScoredGoal = false;
						}
					}
				}
			}
		
			
		}
	}
}
