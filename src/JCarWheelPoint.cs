using UnityEngine;

/// <summary>
/// One recorded replay frame: even entries are positions, odd entries euler angles.
/// </summary>
public struct JCarWheelPoint
{
	public Vector3[] vect;
}
