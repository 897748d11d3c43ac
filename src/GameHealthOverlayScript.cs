using UnityEngine;
using System.Security.Cryptography;


/// <summary>
/// Heath bars that sit above the players to show the health.
/// </summary>
public class GameHealthOverlayScript : MonoBehaviour
{
	public Camera myCamera;
	public Texture2D healthBarImage;
	public Texture2D healthCercevImage;
	private Rect posshealthBarImage;
	private Rect posshealthBarImage1;
	private Rect posshealthCercevImage1;
	private Rect posshealthBarImage2;
	private Rect posshealthCercevImage2;
	private Rect posshealthBarImage3;
	private Rect posshealthCercevImage3;
	public JCar myJeep;
	public JCar opp1;
	public JCar opp2;
	public JCar opp3;

	private JCarScore myScoreObj;
	private JCarScore opp1ScoreObj;
	private JCarScore opp2ScoreObj;
	private JCarScore opp3ScoreObj;

	/// <summary>
	/// Start runs before the first Update, so the score components are fetched before the first
	/// rectangle is computed from them.
	/// </summary>
	void Start ()
	{
		// reset reads the two texture sizes, so both textures must be assigned or this throws
		// before the score components are fetched.
		reset();
		myScoreObj = (JCarScore) myJeep.GetComponent(typeof(JCarScore));
		opp1ScoreObj = (JCarScore) opp1.GetComponent(typeof(JCarScore));
		opp2ScoreObj = (JCarScore) opp2.GetComponent(typeof(JCarScore));
		opp3ScoreObj = (JCarScore) opp3.GetComponent(typeof(JCarScore));
			
	}
	
	/// <summary>
	/// Each frame this projects the three opponents into screen space and rebuilds their bar and
	/// frame rectangles, then rebuilds the fixed corner bar for the player's own car.
	/// </summary>
	void Update ()
	{
		posshealthBarImage1 = getBarHealthRect(opp1,opp1ScoreObj);
		posshealthCercevImage1 = getCerceveHealthRect(opp1,opp1ScoreObj);

		posshealthBarImage2 = getBarHealthRect(opp2,opp2ScoreObj);
		posshealthCercevImage2 = getCerceveHealthRect(opp2,opp2ScoreObj);

		posshealthBarImage3 = getBarHealthRect(opp3,opp3ScoreObj);
		posshealthCercevImage3 = getCerceveHealthRect(opp3,opp3ScoreObj);

		
		posshealthBarImage = getMyBarHealthRect(myJeep,myScoreObj);
	
	}
	
	void reset ()
	{
		// These starting rectangles only fill the first OnGUI calls; Update overwrites every one
		// of them.
		posshealthBarImage = new Rect (140,290,healthBarImage.width,healthBarImage.height);
		posshealthBarImage1 = new Rect (140,290,healthBarImage.width,healthBarImage.height);
		posshealthBarImage2 = new Rect (140,290,healthBarImage.width,healthBarImage.height);
		posshealthBarImage3 = new Rect (140,290,healthBarImage.width,healthBarImage.height);

		posshealthCercevImage1 = new Rect (140,290,healthCercevImage.width,healthCercevImage.height);
		posshealthCercevImage2 = new Rect (140,290,healthCercevImage.width,healthCercevImage.height);
		posshealthCercevImage3 = new Rect (140,290,healthCercevImage.width,healthCercevImage.height);
	}
	
	void OnGUI()
	{
		// Draws the player's bar at the fixed corner with no frame, while each opponent's bar is
		// followed by its frame label.
		GUI.DrawTexture (posshealthBarImage, healthBarImage, ScaleMode.StretchToFill,true,0.5f);
		GUI.DrawTexture (posshealthBarImage1, healthBarImage, ScaleMode.StretchToFill,true,0.5f);
		GUI.Label (posshealthCercevImage1, healthCercevImage);

		GUI.DrawTexture (posshealthBarImage2, healthBarImage, ScaleMode.StretchToFill,true,0.5f);
		GUI.Label (posshealthCercevImage2, healthCercevImage);

		GUI.DrawTexture (posshealthBarImage3, healthBarImage, ScaleMode.StretchToFill,true,0.5f);
		GUI.Label (posshealthCercevImage3, healthCercevImage);

	}
	/// <summary>
	/// Builds an opponent's fill rectangle from the car's projected position; it lines up with
	/// getCerceveHealthRect but sits 1 pixel further right and 4 pixels lower.
	/// </summary>
	private Rect getBarHealthRect (JCar car,JCarScore carScore)
	{
		Rect mRect = new Rect();
		
		Vector3 jeepVectorHealth = myCamera.WorldToScreenPoint(car.transform.position);
		mRect.x =    1+jeepVectorHealth.x - healthCercevImage.width/2;
		// WorldToScreenPoint counts y upward from the bottom and GUI counts it downward, so
		// subtracting from a fixed value flips it into GUI coordinates.
		mRect.y = 444 - jeepVectorHealth.y;
		mRect.height = healthBarImage.height+1;
		if (carScore.health > 0)
		{
			// A full bar is 58 pixels wide and scales linearly, so health 50 gives 29 pixels;
			// health above 100 is not capped and gives a wider bar.
			mRect.width = 58*((float)carScore.health/100);
		}else{
			mRect.width = 0;
		}
		
		// A negative z means the car is behind the camera, and x = -1000 moves the rectangle off
		// screen so no mirrored bar appears.
		if (jeepVectorHealth.z < 0)
		{
			mRect.x = -1000;
		}
	
		return mRect;
	}

	/// <summary>
	/// Builds the frame rectangle centred horizontally on the car's projected position, at the
	/// frame texture's own size plus 1 pixel of height.
	/// </summary>
	private Rect getCerceveHealthRect (JCar car,JCarScore carScore)
	{
		Rect mRect = new Rect();
		
		Vector3 jeepVectorHealth = myCamera.WorldToScreenPoint(car.transform.position);
		mRect.x = jeepVectorHealth.x - healthCercevImage.width/2;
		mRect.y = 440 - jeepVectorHealth.y;
		mRect.height = healthCercevImage.height+1;
		mRect.width = healthCercevImage.width;
		if (jeepVectorHealth.z < 0)
		{
			mRect.x = -1000;
		}
	
		return mRect;
	}

	/// <summary>
	/// Returns the player's bar rectangle at a fixed screen spot, ignoring the car's position;
	/// carScore drives only the width.
	/// </summary>
	private Rect getMyBarHealthRect (JCar car,JCarScore carScore)
	{
		Rect mRect = new Rect();
		
		mRect.x = 12;
		mRect.y = 416;
		mRect.height = 19;
		if (carScore.health > 0)
		{
			// Full health gives 130 pixels, and health 25 gives 32.5 pixels.
			mRect.width = 130*((float)carScore.health/100);
		}else{
			mRect.width = 0;
		}
		return mRect;
	}
}
