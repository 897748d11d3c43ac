/*
 * Chooses which of the player's cars in jCarPlayers is controlled, and keeps the HUD, camera
 * target and ArabaAltSetterScript target pointed at that car. Each physics step it tries two
 * automatic switches. With the outside camera (carCameraPosition 3) it moves to a car much closer
 * to the ball, and in any mode it moves to a teammate holding the ball. changeCar and
 * changeToFirstCar are public ways to switch to the car nearest the ball or to car 0. Every switch
 * writes gameGlobals.lastCarChangeTime, and the automatic paths and changeCar use it as a
 * cooldown. currentCarIndex is found lazily from the isMyCar flags.
 */
using UnityEngine;

public class CarChanger : MonoBehaviour
{

    public JCarPlayer[] jCarPlayers;

    public Transform ball;



    private GameGlobals gameGlobals;
    private JCarCameraController jCarCameraController;
    private ArabaAltSetterScript jArabaAltSetterScript;
    private GameHUD gameHUD;
    /// <summary>
    /// -1 means not yet looked up; it is filled from the first car whose isMyCar flag is set.
    /// </summary>
    private int currentCarIndex = -1;

    void Start()
    {
        this.gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        this.jCarCameraController = (JCarCameraController)FindObjectOfType(typeof(JCarCameraController));
        this.jArabaAltSetterScript = (ArabaAltSetterScript)FindObjectOfType(typeof(ArabaAltSetterScript));
        this.gameHUD = (GameHUD)FindObjectOfType(typeof(GameHUD));
    }

    /// <summary>
    /// If the outside-camera check switches cars, it stamps lastCarChangeTime, so the ball-holder
    /// check in the same step returns on its 0.6 second cooldown.
    /// </summary>
    void FixedUpdate()
    {

        changeCarWhenCameraOutside();
        controlWhoHasTheBallAndMakeMyCar();
    }
    public void changeCarWhenCameraOutside()
    {
        if (this.gameGlobals.carCameraPosition == 3)
        {
            changeCarWhenCameraOutsideF();

        }
    }
    public void controlWhoHasTheBallAndMakeMyCar()
    {
        // No automatic ball-holder switch within 0.6 seconds of any switch.
        if (Time.time - this.gameGlobals.lastCarChangeTime < 0.6)
        {
            return;
        }
        if (currentCarIndex == -1)
        {
            for (int i = 0; i < this.gameGlobals.gCarCount; i++)
            {
                if (jCarPlayers[i].isMyCar)
                {
                    currentCarIndex = i;
                    break;
                }
                    

            }
        }
        int findTheShortestIndex = -1;
        // The first teammate in array order whose front keeper reports isBallMine wins; the
        // controlled car itself is skipped.
        for (int i = 0; i < this.gameGlobals.gCarCount; i++)
        {
            if (jCarPlayers[i].isMyCar == false && jCarPlayers[i].myCarBallFrontKeeper.isBallMine)
            {

                findTheShortestIndex = i;
                break;
            }
        }

        if (findTheShortestIndex == -1)
        {
            return;
        }
        // Clears the old car's control flags, including isPressBall, before marking the new one
        // and retargeting the HUD, camera and ArabaAltSetterScript.
        jCarPlayers[currentCarIndex].isMyCar = false;
        jCarPlayers[currentCarIndex].myJRouteCar.isPressBall = false;
        jCarPlayers[currentCarIndex].myJRouteCar.isMyCar = false;
        currentCarIndex = findTheShortestIndex;
        jCarPlayers[currentCarIndex].isMyCar = true;
        jCarPlayers[currentCarIndex].myJRouteCar.isMyCar = true;
        this.gameGlobals.lastCarChangeTime = Time.time;
        this.gameHUD.myCarPlayer = jCarPlayers[currentCarIndex];
        this.jCarCameraController.target = jCarPlayers[currentCarIndex].transform;
        this.jArabaAltSetterScript.targetCar = jCarPlayers[currentCarIndex];

    }
    /// <summary>
    /// Makes car 0 the controlled car and retargets the HUD, camera and ArabaAltSetterScript. It
    /// does not check the cooldown, but it does stamp lastCarChangeTime.
    /// </summary>
    public void changeToFirstCar()
    {
        for (int i = 0; i < this.gameGlobals.gCarCount; i++)
        {
            if (i == 0)
            {
                continue;
            }
                jCarPlayers[currentCarIndex].isMyCar = false;
            jCarPlayers[currentCarIndex].myJRouteCar.isPressBall = false;
            jCarPlayers[currentCarIndex].myJRouteCar.isMyCar = false;
            jCarPlayers[currentCarIndex].myJRouteCar.setMyCarChange();

        }
        currentCarIndex = 0;
        jCarPlayers[currentCarIndex].isMyCar = true;
        jCarPlayers[currentCarIndex].myJRouteCar.isMyCar = true;
        jCarPlayers[currentCarIndex].myJRouteCar.setMyCarChange();
        this.gameGlobals.lastCarChangeTime = Time.time;
        this.gameHUD.myCarPlayer = jCarPlayers[currentCarIndex];
        this.jCarCameraController.target = jCarPlayers[currentCarIndex].transform;
        this.jArabaAltSetterScript.targetCar = jCarPlayers[currentCarIndex];

    }
    public void changeCar()
    {
        {
            // Runs only when more than 0.4 seconds have passed since the last switch.
            if (Time.time - this.gameGlobals.lastCarChangeTime > 0.4)
            {

                

                if (currentCarIndex == -1)
                {


                    for (int i = 0; i < this.gameGlobals.gCarCount; i++)
                    {
                        if (jCarPlayers[i].isMyCar)
                        {
                            // During the lazy lookup, if the flagged car holds the ball, the call
                            // returns without switching.
                            if (jCarPlayers[i].myCarBallFrontKeeper.isBallMine)
                            {
                                return;
                            }
                            currentCarIndex = i;
                            break;
                        }
                    }
                }
                // Finds the car nearest the ball, skipping the current one. With distances of 5
                // for car 1 and 3 for car 2, car 2 is chosen. If no car is within 10000 units, the
                // default index 0 is kept.
                float findTheShortest = 10000;
                int findTheShortestIndex = 0;
                for (int i = 0; i < this.gameGlobals.gCarCount; i++)
                {
                    if (currentCarIndex == i)
                    {                        
                        continue;
                    }
                    float distance = Vector3.Distance(this.ball.position, jCarPlayers[i].transform.position);
                    if (distance < findTheShortest)
                    {
                        findTheShortestIndex = i;
                        findTheShortest = distance;

                        

                    }

                    // The current car's flags are cleared on every pass of the loop, before
                    // currentCarIndex changes.
                    jCarPlayers[currentCarIndex].isMyCar = false;
                    jCarPlayers[currentCarIndex].myJRouteCar.isPressBall = false;
                    jCarPlayers[currentCarIndex].myJRouteCar.isMyCar = false;
                    jCarPlayers[currentCarIndex].myJRouteCar.setMyCarChange();

                }
                currentCarIndex = findTheShortestIndex;
                jCarPlayers[currentCarIndex].isMyCar = true;
                jCarPlayers[currentCarIndex].myJRouteCar.isMyCar = true;                
                jCarPlayers[currentCarIndex].myJRouteCar.setMyCarChange();
                this.gameGlobals.lastCarChangeTime = Time.time;
                this.gameHUD.myCarPlayer = jCarPlayers[currentCarIndex];
                this.jCarCameraController.target = jCarPlayers[currentCarIndex].transform;
                this.jArabaAltSetterScript.targetCar = jCarPlayers[currentCarIndex];
            }
        }
    }
    public void changeCarWhenCameraOutsideF()
    {
        // The outside-camera switch waits 1.3 seconds after any switch.
        if (Time.time - this.gameGlobals.lastCarChangeTime > 1.3f)
        {
            float distanceMine = 0;
            if (currentCarIndex == -1)
            {
                for (int i = 0; i < this.gameGlobals.gCarCount; i++)
                {
                    if (jCarPlayers[i].isMyCar)
                    {
                        if (jCarPlayers[i].myCarBallFrontKeeper.isBallMine)
                        {
                            return;
                        }
                        currentCarIndex = i;
                        break;
                    }
                }
            }

            distanceMine = Vector3.Distance(this.ball.position, jCarPlayers[currentCarIndex].transform.position);
            // A controlled car within 8 units of the ball is kept.
            if (distanceMine < 8)
            {
                return;
            }
            float findTheShortest = 10000;
            int findTheShortestIndex = 0;
            // The current car is included here, so nothing changes when it is already nearest.
            for (int i = 0; i < this.gameGlobals.gCarCount; i++)
            {
                float distance = Vector3.Distance(this.ball.position, jCarPlayers[i].transform.position);
                if (distance < findTheShortest)
                {
                    findTheShortestIndex = i;
                    findTheShortest = distance;



                }
            }
            if (currentCarIndex == findTheShortestIndex)
            {
                return;
            }

            // Switches only when the nearest car is at most two thirds of the current car's
            // distance. With the current car at 12, a nearest car at 9 gives 4 < 4.5 and no
            // switch; at 8 it gives 4 < 4, which is false, so the cars switch.
            if (distanceMine / 3 < findTheShortest / 2)
            {
                return;
            }
                jCarPlayers[currentCarIndex].isMyCar = false;
            jCarPlayers[currentCarIndex].myJRouteCar.isPressBall = false;
            jCarPlayers[currentCarIndex].myJRouteCar.isMyCar = false;
            jCarPlayers[currentCarIndex].myJRouteCar.setMyCarChange();
            currentCarIndex = findTheShortestIndex;
            jCarPlayers[currentCarIndex].isMyCar = true;
            jCarPlayers[currentCarIndex].myJRouteCar.isMyCar = true;
            jCarPlayers[currentCarIndex].myJRouteCar.setMyCarChange();
            this.gameGlobals.lastCarChangeTime = Time.time;
            this.gameHUD.myCarPlayer = jCarPlayers[currentCarIndex];
            this.jCarCameraController.target = jCarPlayers[currentCarIndex].transform;
            this.jArabaAltSetterScript.targetCar = jCarPlayers[currentCarIndex];
        }
    }

}
