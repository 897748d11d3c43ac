/*
 * Stops this object's collider from hitting the three assigned colliders, once at start.
 */
using UnityEngine;

public class JCarIgnoreCollision : MonoBehaviour {

	public Transform sahaKenar;
	public Transform kaleci1;
	public Transform kaleci2;
	
	// Use this for initialization
	void Start () {
		Physics.IgnoreCollision(sahaKenar.collider, collider);
		Physics.IgnoreCollision(kaleci1.collider, collider);
		Physics.IgnoreCollision(kaleci2.collider, collider);
	}
	
	void Update () {
		
	}
}
