/*
 * Draws screen markers for the cars and ball as seen from myCamera. OnCustomGUI must be called
 * inside a GUI pass and draws nothing while exit, help or pause is showing. The in-car camera
 * modes draw icons above the cars and, when it is far away, the ball. The outside camera
 * (carCameraPosition 3) draws rotated arrows at the screen edge for the player's cars that are off
 * screen. Positions assume a fixed 480x320 screen, and the GUI.matrix captured in Start restores
 * the GUI after each rotated draw.
 */
using UnityEngine;

public class CarOverlayScript : MonoBehaviour
{
    public Camera myCamera;

    public Texture healthBarImage;
    public Texture healthBarImageOpp;
    public Texture healthBarImageBall;

    public Texture healthBarImageUcgen;
    public Texture healthBarImageUcgenMy;

	/// <summary>
	/// Both arrays must hold at least gCarCount entries; they are overwritten on each pass.
	/// </summary>
	public Rect[] myJeepUpperRects;
	public Rect[] oppJeepUpperRects;
	private Rect ballUpperRect;


    public JRouteCar[] myJeeps;
    public JRouteCar[] oppJeeps;

    public Transform ballTransform;
	
    private GameGlobals gameGlobals;
    private Matrix4x4 initialMatrix;

    void Start()
    {
        this.gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        this.initialMatrix = GUI.matrix;
    }

    public void inCarOverlays()
    {

	    for (int i = 0 ; i < this.gameGlobals.gCarCount; i++)
	    {		    
		    myJeepUpperRects[i] = getBarRect(myJeeps[i].transform);
            // The controlled car gets no marker.
            if (myJeeps[i].isMyCar==false)
            {
                GUI.Label(myJeepUpperRects[i], healthBarImage);
            }
            
	    }
	
	    for (int i = 0 ; i < this.gameGlobals.gCarCount; i++)
	    {		    
		    oppJeepUpperRects[i] = getBarRect(oppJeeps[i].transform);
		    GUI.Label (oppJeepUpperRects[i], healthBarImageOpp);
	    }
	    // The ball marker appears only when the ball is more than 20 units from the camera.
	    if (Vector3.Distance(this.myCamera.transform.position, this.ballTransform.position) > 20)
	    {
	    	ballUpperRect = getBarRect(this.ballTransform);
	    	GUI.Label (ballUpperRect, healthBarImageBall);
	    }
    }

    public void outCarOverlays()
    {

	    for (int i = 0 ; i < this.gameGlobals.gCarCount; i++)
	    {		    
            this.getBarRectOutsideCamera(myJeeps[i].transform, myJeeps[i].isMyCar, i);

	    }
    }

    public void OnCustomGUI()
    {

        if ((this.gameGlobals.gGameExit == false) && (this.gameGlobals.gGameHelp == false) && (this.gameGlobals.gGamePaused == false))
        {
            if (this.gameGlobals.carCameraPosition != 3)
            {
                inCarOverlays();
            }
            else
            {
                outCarOverlays();
            }
        }
    }

    private Rect getBarRect(Transform trans)
    {
	    Rect barRect = new Rect();
	    Vector3 v = myCamera.WorldToScreenPoint (trans.position);
        // Screen points count y from the bottom and GUI from the top, so y is flipped.
        barRect.x = v.x - 13;
        barRect.y = 275 - v.y;
        barRect.height = 36;
        barRect.width = 36;

	    if (v.z < 0)
	    {
		    // move off-screen
		    barRect.x = -1000;
	    }
	    return barRect;
    }

    private void getBarRectOutsideCamera(Transform trans, bool isMy, int i)
    {
        Rect barRect = new Rect();
        // Viewport coordinates run from 0 to 1 and are scaled to the 480x320 layout.
        Vector3 v = myCamera.WorldToViewportPoint(trans.position);
        float angle=0;
        if (v.z >= 0)
        {
            barRect.x = 480 * v.x;
            barRect.y = 320 - 320 * v.y;
            // atan2 the true ordering of the parameters is y then x
            angle = Mathf.Atan2(v.x - 0.5f, v.y - 0.5f) * 180 / Mathf.PI;
        }
        else
        {
            // Behind the camera the projection is mirrored through the centre, so it is mirrored
            // back before placing the arrow.
            barRect.x = 480 * (1 - v.x);
            barRect.y = 320 * v.y;

            // atan2 the true ordering of the parameters is y then x
            angle =  Mathf.Atan2(0.5f - v.x, 0.5f - v.y) * 180 / Mathf.PI;
        }

       

        // Each axis is clamped to lie within 33 pixels of the far edge. If neither axis needed
        // clamping the car is on screen and no arrow is drawn. For example, v.x of 1.2 gives 576,
        // which clamps to 447 and marks x as crossed.
        bool isCrossedX = true;
        bool isCrossedY = true;

        if (barRect.x > (480 - 33))
        {
            barRect.x = 480 - 33;
        }
        else if (barRect.x < 0)
        {
            barRect.x = 0;
        }
        else
        {
            isCrossedX = false;
        }




        if (barRect.y > (320 - 33))
        {
            barRect.y = 320 - 33;
        }
        else if (barRect.y < 0)
        {
            barRect.y = 0;
        }
        else
        {
            isCrossedY = false;
        }

        if ((isCrossedX == false) && ((isCrossedY == false)))
        {
            return;
        }

        barRect.height = 36;
        barRect.width = 36;
        if (isMy)
        {

            DrawRotationMeterImage(barRect, this.healthBarImageUcgenMy, angle);
        }
        else
        {
            DrawRotationMeterImage(barRect, this.healthBarImageUcgen, angle);
            
        }
    }


    private void DrawRotationMeterImage(Rect barRect, Texture image, float angle)
    {
        // Rotates around the centre of the 36-pixel rect. Restoring the matrix keeps the rotation
        // from carrying into later GUI drawing.
        GUIUtility.RotateAroundPivot(angle, new Vector2(barRect.x + 18, barRect.y + 18));
        GUI.Label(barRect, image);
        GUI.matrix = initialMatrix;
    }
}
