using UnityEngine;


/// <summary>
/// Draws the console image and a needle rotated by rotationMeterAngle degrees around a fixed point.
/// </summary>
public class RotationMeterHUD : MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D rotationMeterImage;		// drawn at an angle and rotated based on motor torque
	public float rotationMeterAngle;
	public Texture2D gameConsoleImage;	// default 'console' image
	

    void Awake() {


        }
	
	
	void OnGUI(){
		GUI.skin = guiSkin;	

		DrawImageBottomRightAligned( gameConsoleImage );
		DrawRotationMeterImage( rotationMeterImage );				


  	}
	
	// make a clock wise indicator
	void DrawRotationMeterImage(Texture2D image){    
		// The rotation applies to all GUI drawn after it in this OnGUI, so the needle is drawn
		// last.
		GUIUtility.RotateAroundPivot ( rotationMeterAngle, new Vector2(414,399) );

		// Centered on the pivot (414,399) so the image spins around its middle.
		GUI.Label(new Rect(414-(image.width/2),399-(image.height/2), image.width, image.height), image );
	}
	
	// add to bottom right	
	void DrawImageBottomRightAligned(Texture2D image)	{
		// Layout assumes a 640x480 screen; e.g. a 200x100 image starts at (440,380).
		GUI.Label(new Rect(640-image.width, 480-image.height, image.width, image.height), image);
	}
	
}
