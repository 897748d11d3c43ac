using UnityEngine;


/// <summary>
/// Draws the console image and a speed needle rotated by speedoMeterAngle degrees.
/// </summary>
public class SpeedoMeterHUD : MonoBehaviour
{
	
	
	public GUISkin guiSkin;
	public Texture2D speedoMeterImage;				// drawn at an angle and rotated based on car speed
	public float speedoMeterAngle;
	public Texture2D gameConsoleImage;	// default 'console' image
	
	void Awake() {
        }
	
	void Update() {
	}
	
	void OnGUI(){
		

		GUI.skin = guiSkin;		// set GUI skin used by all elements below;  public var guiSkin
			
		// draw image anchored at the right most and bottom most of the window ; car model image
		DrawImageBottomRightAligned( gameConsoleImage );
		DrawSpeedoMeterImage( speedoMeterImage );				// kmh arrow
	}
	
	void DrawSpeedoMeterImage(Texture2D image){    
		// Pivot (564,369) sits inside the bottom-right console; rotation affects only GUI drawn
		// after it.
		GUIUtility.RotateAroundPivot ( speedoMeterAngle, new Vector2(564,369) );

		GUI.Label(new Rect(564-(image.width/2),369-(image.height/2), image.width, image.height), image );
	}
	void DrawImageBottomRightAligned(Texture2D image)	{
		// Anchored to a 640x480 screen, not the actual screen size.
		GUI.Label(new Rect(640-image.width, 480-image.height, image.width, image.height), image);
	}
}
