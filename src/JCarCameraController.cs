using UnityEngine;

/// <summary>
/// The main camera. It follows target for gameGlobals.carCameraPosition: 1 close behind and low,
/// 2 further behind and higher, 3 the outside view from above the -z side of the pitch (the +z
/// side in round 2, where JRouteCar mirrors the pad), looking across it.
/// </summary>
public class JCarCameraController : MonoBehaviour {
	public Transform target;

	GameGlobals gameGlobals;
	GameLogicControl gameLogicControl;
	bool isFollowing = true;
	float damping = 10;

	void Start () {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
		resetCamera();
	}

	void LateUpdate () {
		if (!isFollowing) {
			return;
		}
		transform.position = Vector3.Lerp(transform.position, cameraPlace(), Mathf.Min(1, damping * Time.deltaTime));
		transform.LookAt(lookPoint());
	}

	// The camera button: 1 -> 2 -> 3 -> 1.
	public void changeCamera () {
		gameGlobals.carCameraPosition = gameGlobals.carCameraPosition % 3 + 1;
		resetCamera();
	}

	// Puts the camera in its place at once.
	public void resetCamera () {
		if (!isFollowing) {
			return;
		}
		transform.position = cameraPlace();
		transform.LookAt(lookPoint());
	}

	// Before the result scene loads: the camera stays where it is.
	public void matchFinished () {
		isFollowing = false;
	}

	Vector3 flatForward () {
		Vector3 forward = target.forward;
		forward.y = 0;
		forward.Normalize();
		return forward;
	}

	Vector3 cameraPlace () {
		if (gameGlobals.carCameraPosition == 1) {
			return target.position - flatForward() * 5.5f + new Vector3(0, 2.2f, 0);
		} else if (gameGlobals.carCameraPosition == 3) {
			float side = gameLogicControl.gameRound == 2 ? 1 : -1;
			return target.position + new Vector3(0, 30, 25 * side);
		}
		return target.position - flatForward() * 11 + new Vector3(0, 5, 0);
	}

	Vector3 lookPoint () {
		if (gameGlobals.carCameraPosition == 3) {
			return target.position;
		}
		return target.position + flatForward() * 8 + new Vector3(0, 1, 0);
	}
}
