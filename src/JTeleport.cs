/*
 * Moves any body entering this trigger to dest's x and z, keeping its own height plus 0.1.
 */
using UnityEngine;

public class JTeleport : MonoBehaviour {
	public Transform dest;
	

	void OnTriggerEnter (Collider colInfo)
	{
		Vector3 destPos = dest.position;
		destPos.y = colInfo.attachedRigidbody.transform.position.y + 0.1f;
		colInfo.attachedRigidbody.transform.position= destPos;
	}

}
