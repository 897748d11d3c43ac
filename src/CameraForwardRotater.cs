/*
 * Rolls this camera about its forward axis to follow device tilt, easing toward it. In camera
 * position 3 the roll is zeroed once on entry and then left alone.
 */
using UnityEngine;

public class CameraForwardRotater : MonoBehaviour {
	private float angleDelta;
	
	private float inputY;
	
	private GameGlobals gameGlobals;
	
	// Use this for initialization
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
	}
	
	private bool outsideYanCam;
	// Update is called once per frame
	void LateUpdate () {
		
		if(gameGlobals.carCameraPosition == 3){
			if(!outsideYanCam){
				outsideYanCam = true;
				transform.localRotation = Quaternion.Euler(0, 0, 0);
			}
		
		}else{
			outsideYanCam = false;
		
			inputY = iPhoneInput.acceleration.y * 75;
			if (inputY > angleDelta) {
				// Closes 2.5 times deltaTime of the gap each frame: at 50 fps a 20 degree gap
				// shrinks by 1 degree.
				angleDelta = angleDelta + 2.5f * Time.deltaTime * (inputY - angleDelta);
			} else {
				angleDelta = angleDelta - 2.5f * Time.deltaTime * (angleDelta - inputY);
			}
			transform.localRotation = Quaternion.Euler(0, 0, angleDelta);
		}
		
	}
}
