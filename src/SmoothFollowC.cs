using UnityEngine;

public class SmoothFollowC : MonoBehaviour
{
    			public Transform target;
				
				public float height = 5.0f;
				public float heightDamping = 2.0f;
				public float rotationDamping = 3.0f;
				
				private Quaternion originalRotation;
				public float distance = 10.0f;
				public float distancex = 3.0f;
				public float heightx = 3.0f;
				public float dampingx = 5.0f;
				public bool smoothRotationx = true;
				public float rotationDampingx = 10.0f;
	// Use this for initialization
	void Start ()
	{

	}
	
	/// <summary>
	/// LateUpdate runs after Update, so the camera uses the car's final position for the frame.
	/// </summary>
	void LateUpdate ()
	{
		// Point heightx above and distancex behind in the car's local space, so it turns with the
		// car.
		Vector3 wantedPosition = target.TransformPoint(0,heightx, -distancex);
		// t = deltaTime * dampingx; at 0.016 s and 5 that is 0.08, closing 8% of the gap each
		// frame. Lerp clamps t above 1.
		transform.position = Vector3.Lerp (transform.position, wantedPosition,Time.deltaTime*dampingx);

		if (smoothRotationx) {
			// Using target.up as the up vector lets the camera roll with the car.
			Quaternion wantedRotation = Quaternion.LookRotation (target.position-transform.position, target.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDampingx);
		}
		else transform.LookAt (target, target.up);

	}
	
	void xLateUpdate ()
	{
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
			
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		Vector3 newPosition = target.position;
		newPosition -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		newPosition.y = currentHeight;

		transform.position = newPosition;

		originalRotation = transform.localRotation;       
		Quaternion extraRotation = Quaternion.AngleAxis(30.0f, Vector3.up);
		
        // Let's look at the target
		transform.LookAt (target);
        // Let's then apply the extra rotation around the up axis
        transform.localRotation = originalRotation * extraRotation;
	}
}
