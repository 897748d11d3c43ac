/*
 * Draws a circular radar in the upper right of the GUI that shows the three opponents and the flag
 * around the player's jeep. Update finds each target's flat distance and bearing relative to the
 * jeep and turns them into a point on the radar, and OnGUI draws the console image and then the
 * marker images at those points.
 */
using UnityEngine;
using System.Security.Cryptography;


public class GameRadarScript : MonoBehaviour
{
	public Texture2D radarImage1;
	public Texture2D radarImage2;
	public Texture2D radarImage3;
	public Texture2D radarFlagImage;
	public Texture2D radarTargetFlagImage;
	public Texture2D gameConsoleImage;
	private Rect possRadarImage1;
	private Rect possRadarImage2;
	private Rect possRadarImage3;
	private Rect possRadarFlagImage;
	private Rect possRadarTargetFlagImage;
	public JCar myJeep;
	public JCar opp1;
	public JCar opp2;
	public JCar opp3;
	public JBallScript flag;
	public Transform targetflag;

	/// <summary>
	/// The radar centre in GUI pixels; markers are placed up to 87 pixels from it.
	/// </summary>
	int centerX = 543;
	int centerY = 58;

	void Start ()
	{
		reset();
	}

	void Update ()
	{ 
		// degree // distance
		float degree = 0;
		
		Vector3 player1  = myJeep.transform.position;
		// Zeroing both heights makes the distance horizontal only.
		player1.y = 0;
		Vector3 target = opp1.transform.position;
		target.y = 0;
		
		float distance = Vector3.Distance(player1, target);
		if (distance > 300)
		{
			// Targets past 300 units stay pinned to the radar's outer edge rather than leaving it.
			distance = 300;
		}
		

		float ratio = distance / 300;
		
		
		// In the jeep's local space +z is straight ahead and +x is to the right, so Atan2(x, z)
		// gives 0 for dead ahead and +90 for directly to the right.
		Vector3 dir = myJeep.transform.InverseTransformPoint(target);
		degree = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		


		// The angle goes back to radians here; a target 150 units directly to the right gives
		// ratio 0.5 and angle 90, so it lands at x = 543 + 43.5 and y = 58.
		possRadarImage1.x = centerX+(87*ratio)*Mathf.Sin(degree / Mathf.Rad2Deg);
		// The subtraction puts targets ahead above the centre, because GUI y grows downward.
		possRadarImage1.y = centerY-(87*ratio)*Mathf.Cos(degree / Mathf.Rad2Deg);


		target = opp2.transform.position;
		target.y = 0;
		
		distance = Vector3.Distance(player1, target);
		if (distance > 300)
		{
			distance = 300;
		}
		ratio = distance / 300;
		
		dir = myJeep.transform.InverseTransformPoint(target);
		degree = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		


		possRadarImage2.x = centerX+(87*ratio)*Mathf.Sin(degree / Mathf.Rad2Deg);
		possRadarImage2.y = centerY-(87*ratio)*Mathf.Cos(degree / Mathf.Rad2Deg);

		target = opp3.transform.position;
		target.y = 0;
		
		distance = Vector3.Distance(player1, target);
		if (distance > 300)
		{
			distance = 300;
		}
		ratio = distance / 300;
		
		dir = myJeep.transform.InverseTransformPoint(target);
		degree = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		


		possRadarImage3.x = centerX+(87*ratio)*Mathf.Sin(degree / Mathf.Rad2Deg);
		possRadarImage3.y = centerY-(87*ratio)*Mathf.Cos(degree / Mathf.Rad2Deg);

		// The flag uses the same steps as the opponents and feeds possRadarFlagImage.
		target = flag.transform.position;
		target.y = 0;
		
		distance = Vector3.Distance(player1, target);
		if (distance > 300)
		{
			distance = 300;
		}
		ratio = distance / 300;
		
		dir = myJeep.transform.InverseTransformPoint(target);
		degree = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		


		possRadarFlagImage.x = centerX+(87*ratio)*Mathf.Sin(degree / Mathf.Rad2Deg);
		possRadarFlagImage.y = centerY-(87*ratio)*Mathf.Cos(degree / Mathf.Rad2Deg);

	}
	
	void reset ()
	{
		// Only the width and height of these rectangles last, since Update rewrites x and y every
		// frame.
		possRadarImage1 = new Rect (540,90,radarImage1.width,radarImage1.height); 
		possRadarImage2 = new Rect (540,90,radarImage2.width,radarImage2.height); 
		possRadarImage3 = new Rect (540,90,radarImage3.width,radarImage3.height); 

		possRadarFlagImage = new Rect (540,90,radarImage3.width,radarImage3.height); 
		possRadarTargetFlagImage = new Rect (540,90,radarImage3.width,radarImage3.height); 
	}
	
	void OnGUI()
	{
		DrawImageBottomRightAligned (gameConsoleImage);
		GUI.Label (possRadarImage1, radarImage1);
		GUI.Label (possRadarImage2, radarImage2);
		GUI.Label (possRadarImage3, radarImage3);

		GUI.Label (possRadarFlagImage, radarFlagImage);

	}

	/// <summary>
	/// Anchors the image's right edge at x = 640, 5 pixels above the top of the GUI.
	/// </summary>
	void DrawImageBottomRightAligned (Texture2D image)
	{
		GUI.Label (new Rect (640 - image.width, -5, image.width, image.height), image);
	}
}
