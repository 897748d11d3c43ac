/*
 * Handles one car's ball play in a car-football match. During play, FixedUpdate fires a queued
 * shot for the player's car and records whether the ball lies more than 40 degrees to the left or
 * right of the car's heading; while the car holds the ball, the opponent goal is used instead.
 * Outside play it sends the route car back to its spawn point. The shot and pass methods act only
 * while JCarBallFrontKeeper reports possession. They push the ball along the heading, toward a
 * teammate or toward a goal-side point, then give up possession. The pass methods read and set
 * assist flags on the teammates listed by GameAI.
 */
using UnityEngine;

public class JCarPlayer : MonoBehaviour
{

    public Rigidbody ball;
    public Transform opponentKale;
    public Transform myKale;
    public Transform ortaNokta;

    /// <summary>
    /// Spawn point captured in Start; used as the route target whenever play is paused or a goal
    /// has been scored.
    /// </summary>
    Vector3 startPosition = new Vector3();
    public JRouteCar myJRouteCar;

    GameLogicControl gameLogicControl;
    public JCarBallFrontKeeper myCarBallFrontKeeper;

    public bool isMyCar;
    public bool isMyTeam;
    GameGlobals gameGlobals;

    /// <summary>
    /// Set by shootBallMine. It stays pending for 0.5 s and is retried every physics step until
    /// then.
    /// </summary>
    bool isToShoot;
    float isToShootSetTime;
    /// <summary>
    /// Set each step to 0 when the target is within ±40 degrees of the heading, 1 when it is to the
    /// right, and 2 when it is to the left.
    /// </summary>
    public int ballScreenOutLeftRight;

    public int myGamePosition = 2; // 1: defence 2: full back 3: attack full back 4:wingers 5:forward front
    public float lastShootTime;
    public float ballAssistedTime;
    public bool ballAssistedToMe = true;
    public bool potentialBallAssistedToMe = false;

    GameAI gameAI;

    // Use this for initialization
    void Start()
    {
        // Hands the ball reference to the sibling JRouteCar so both scripts steer by the same
        // rigidbody.
        myJRouteCar = (JRouteCar)GetComponent(typeof(JRouteCar));
        startPosition = this.transform.position;
        gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
        myCarBallFrontKeeper = (JCarBallFrontKeeper)GetComponent(typeof(JCarBallFrontKeeper));
        gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        gameAI = (GameAI)FindObjectOfType(typeof(GameAI));

        myJRouteCar.ball = ball;

    }

    public Vector3 CurrentSpeedVector3
    {
        // Velocity of this car's own rigidbody.
        get { return rigidbody.velocity; }
    }

    void FixedUpdate()
    {

        // Cleared at the start of every physics step, so an old side value never carries over into
        // a paused state.
        ballScreenOutLeftRight = 0;
        if (gameLogicControl.isToDriveCar && !gameLogicControl.isGoalScored)
        {
            if (isMyCar)
            {

                // A requested shot that still has not fired after 0.5 s is dropped. Until then,
                // shootBall() fires it as soon as isBallMine becomes true.
                if (isToShoot && (Time.time - isToShootSetTime > 0.5))
                {
                    isToShoot = false;
                }

                if (isToShoot)
                {
                    shootBall();
                }

                ballScreenOutLeftRight = 0;

                if (!myCarBallFrontKeeper.isBallMine)
                {
                    Vector3 dirToTarget = this.transform.InverseTransformPoint(ball.position);
                    // Atan2 of local x over local z gives the signed angle from the car's forward
                    // axis. For example, the ball at local (1, 0, 1) gives 45 degrees, which sets
                    // the value to 1 (right).
                    float angle = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

                    if (angle > 40)
                    {
                        ballScreenOutLeftRight = 1;
                    }
                    else if (angle < -40)
                    {
                        ballScreenOutLeftRight = 2;
                    }
                }
                else
                {
                    // attack swithc to left right 
                    Vector3 dirToTarget = this.transform.InverseTransformPoint(opponentKale.position);
                    // While this car holds the ball, the same left/right test uses the opponent
                    // goal instead of the ball.
                    float angle = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

                    if (angle > 40)
                    {
                        ballScreenOutLeftRight = 1;
                    }
                    else if (angle < -40)
                    {
                        ballScreenOutLeftRight = 2;
                    }
                }

            }

        }
        else
        {
            // Outside active play the route car drives back to where it spawned.
            myJRouteCar.myTargetPosition = startPosition;
        }
    }

    /// <summary>
    /// Marks every teammate flagged as a potential receiver as assisted, then kicks the ball along
    /// the heading with the given power and lift.
    /// </summary>
    public void passBallxxx(float damp, float yDamp)
    {

        if (myCarBallFrontKeeper.isBallMine)
        {
            if (isMyTeam)
            {
                for (int i = 0; i < gameAI.myJCarPlayers.Length; i++)
                {
                    JCarPlayer otherCar = gameAI.myJCarPlayers[i];
                    if (otherCar.potentialBallAssistedToMe)
                    {
                        otherCar.ballAssistedToMe = true;
                        otherCar.ballAssistedTime = Time.time;
                        otherCar.potentialBallAssistedToMe = false;
                    }
                }
            }

            lastShootTime = Time.time;
            Vector3 direction = this.transform.forward;
            direction.y = yDamp;
            // The y component of the heading is replaced by yDamp before the force is applied. The
            // power is 4500 + 17000 × damp, so damp 0 gives 4500 and damp 1 gives 21500.
            ball.AddForce(direction * (4500 + 17000 * damp));
            myCarBallFrontKeeper.loseTheBallAndPossessionControl();
        }
    }

    /// <summary>
    /// Chooses, among the potential receivers, the one whose direction makes the smallest angle
    /// with the heading. Only receivers within 90 degrees count. The kick is then bent toward that
    /// car.
    /// </summary>
    public void passBallMyTeam(float damp, float yDamp)
    {
        int assistIndex = -1;

        float minAngle = 90;

        if (myCarBallFrontKeeper.isBallMine)
        {
            if (isMyTeam)
            {
                for (int i = 0; i < gameAI.myJCarPlayers.Length; i++)
                {
                    JCarPlayer otherCar = gameAI.myJCarPlayers[i];
                    if (otherCar.potentialBallAssistedToMe)
                    {
                        Vector3 otherCarDirection = otherCar.transform.position - this.transform.position;

                        otherCarDirection.Normalize();
                        float angle = Vector3.Angle(this.transform.forward, otherCarDirection);

                        if (minAngle > angle)
                        {
                            minAngle = angle;
                            assistIndex = i;
                        }

                        // Every potential receiver that is seen is marked assisted and loses its
                        // potential flag, not only the car with the smallest angle.
                        otherCar.ballAssistedToMe = true;
                        otherCar.ballAssistedTime = Time.time;
                        otherCar.potentialBallAssistedToMe = false;
                    }

                }

                if (assistIndex != -1)
                {
                    gameAI.myJCarPlayers[assistIndex].ballAssistedToMe = true;
                    gameAI.myJCarPlayers[assistIndex].ballAssistedTime = Time.time;
                    gameAI.myJCarPlayers[assistIndex].potentialBallAssistedToMe = false;
                }
            }

            lastShootTime = Time.time;
            Vector3 direction = this.transform.forward;
            direction.y = yDamp;

            if (assistIndex != -1)
            {
                Vector3 otherCarDirection = gameAI.myJCarPlayers[assistIndex].transform.position - this.transform.position;

                otherCarDirection.Normalize();
                // Blends one part of the heading (with yDamp as its height) with two parts of the
                // unit direction to the receiver. For example, heading (0, 0.2, 1) and receiver
                // direction (1, 0, 0) give (0.667, 0.067, 0.333).
                direction = (direction + (2.0f * otherCarDirection)) / 3.0f;
            }

            // With damp 0.5 the multiplier is 4500 + 8500 = 13000.
            ball.AddForce(direction * (4500 + 17000 * damp));
            myCarBallFrontKeeper.loseTheBallAndPossessionControl();
        }
    }

    public void shootBall(float damp, float yDamp)
    {

        if (myCarBallFrontKeeper.isBallMine)
        {
            lastShootTime = Time.time;
            Vector3 direction = this.transform.forward;
            direction.y = yDamp;
            ball.AddForce(direction * (4500 + 17000 * damp));
            myCarBallFrontKeeper.loseTheBallAndPossessionControl();
        }
    }

    public void shootBallMyTeam(float damp, float yDamp, Vector3 oppKalePos, Vector3 oppKalePosZ1, Vector3 oppKalePosZ2)
    {
        // Goal-aimed shooting applies only when the camera position is 3. Any other value falls
        // back to the plain heading shot.
        if (gameGlobals.carCameraPosition != 3)
        {
            shootBall(damp, yDamp);
            return;
        }

        if (myCarBallFrontKeeper.isBallMine)
        {
            if (isMyTeam)
            {
                for (int i = 0; i < gameAI.myJCarPlayers.Length; i++)
                {
                    JCarPlayer otherCar = gameAI.myJCarPlayers[i];
                    // Clears the assist state on every teammate, so a shot at goal leaves no
                    // pending assist.
                    otherCar.ballAssistedToMe = false;
                    otherCar.ballAssistedTime = Time.time;
                    otherCar.potentialBallAssistedToMe = false;
                }
            }


            Vector3 oppKaleDirection = oppKalePos - this.transform.position;

            oppKaleDirection.Normalize();
            // o1, o2 and o3 are the angles between the heading and the directions to the goal
            // centre and to the two side points Z1 and Z2.
            float o1 = Vector3.Angle(this.transform.forward, oppKaleDirection);

            Vector3 oppKalePOsZ1Direction = oppKalePosZ1 - this.transform.position;

            oppKalePOsZ1Direction.Normalize();
            float o2 = Vector3.Angle(this.transform.forward, oppKalePOsZ1Direction);

            Vector3 oppKalePOsZ2Direction = oppKalePosZ2 - this.transform.position;

            oppKalePOsZ2Direction.Normalize();
            float o3 = Vector3.Angle(this.transform.forward, oppKalePOsZ2Direction);


            Vector3 direction = this.transform.forward;

            direction.y = yDamp;

            // Aims near Z1 when Z1 is the closest in angle, the centre lies between the two sides,
            // and Z1 is within 25 degrees. The aim point moves from Z1 toward Z2 by (40 − o2)/40
            // of one 4.5th of the gap. So o2 = 0 moves it 1/4.5 of the gap, and o2 = 20 moves it
            // 1/9.
            if (o2 < o1 && o1 < o3 && o2 < 25)
            {
                Debug.Log("oppKalePosZ1");


                Vector3 shootPos = oppKalePosZ1 - ((40.0f - o2) / 40.0f) * ((oppKalePosZ1 - oppKalePosZ2) / 4.50f);

                Vector3 oppKalePOsZ1DirectionShootPos = shootPos - this.transform.position;
                oppKalePOsZ1DirectionShootPos.Normalize();
                // The normalized direction to the aim point replaces the heading, so yDamp has no
                // effect on this branch.
                direction = oppKalePOsZ1DirectionShootPos;

            }
            else if (o2 > o1 && o1 > o3 && o3 < 25)
            {
                Debug.Log("oppKalePosZ2");
                Vector3 shootPos = oppKalePosZ2 - ((40.0f - o3) / 40.0f) * ((oppKalePosZ2 - oppKalePosZ1) / 4.50f);

                Vector3 oppKalePOsZ2DirectionShootPos = shootPos - this.transform.position;
                oppKalePOsZ2DirectionShootPos.Normalize();
                direction = oppKalePOsZ2DirectionShootPos;
            }

            lastShootTime = Time.time;
            ball.AddForce(direction * (4500 + 17000 * damp));
            myCarBallFrontKeeper.loseTheBallAndPossessionControl();
        }
    }

    /// <summary>
    /// Fixed-power shot that stays flat on the ground, used for queued shots. The vertical part of
    /// the heading is zeroed, then a force of 20000 is applied.
    /// </summary>
    public void shootBall()
    {

        if (myCarBallFrontKeeper.isBallMine)
        {
            lastShootTime = Time.time;
            Vector3 direction = this.transform.forward;
            direction.y = 0.0f;
            ball.AddForce(direction * (20000));
            myCarBallFrontKeeper.loseTheBallAndPossessionControl();
        }
    }

    /// <summary>
    /// Only queues the shot. FixedUpdate fires it once the car holds the ball, or drops it after
    /// 0.5 s.
    /// </summary>
    public void shootBallMine()
    {
        isToShoot = true;
        isToShootSetTime = Time.time;
    }

    /// <summary>
    /// Short pass with a small lift of 0.1 and a fixed force of 1870.
    /// </summary>
    public void asistBall()
    {

        if (myCarBallFrontKeeper.isBallMine)
        {
            lastShootTime = Time.time;
            Vector3 direction = this.transform.forward;
            direction.y = 0.1f;
            ball.AddForce(direction * (1870));
            myCarBallFrontKeeper.loseTheBallAndPossessionControl();
        }
    }

    /// <summary>
    /// Returns true once more than 1 s has passed since the last shot or pass. For example, after a
    /// shot at t = 10 the car may keep the ball again after t = 11.
    /// </summary>
    public bool controlToKeepBall()
    {
        if ((Time.time - lastShootTime) > 1.00f)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks the first gCarCount entries of either the own-team or the opponent array held by
    /// GameAI. Each array must have at least gCarCount entries, or the index throws.
    /// </summary>
    public bool controlIfMyTeamPlayerHasTheBall()
    {
        if (isMyTeam)
        {

            for (int i = 0; i < gameGlobals.gCarCount; i++)
            {
                JCarPlayer myJCar = gameAI.myJCarPlayers[i];
                if (myJCar.myCarBallFrontKeeper.isBallMine == true)
                {
                    return true;
                }
            }
        }
        else
        {
            for (int i = 0; i < gameGlobals.gCarCount; i++)
            {
                JCarPlayer oppJCar = gameAI.oppJCarPlayers[i];
                if (oppJCar.myCarBallFrontKeeper.isBallMine == true)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Clears the press-ball flag on the route car.
    /// </summary>
    public void releasePressBall()
    {
        myJRouteCar.isPressBall = false;
    }

    /// <summary>
    /// Sets the press-ball flag on the route car.
    /// </summary>
    public void pressBall()
    {
        myJRouteCar.isPressBall = true;
    }

}
