/*
 * Spins the object around its own y axis at amount degrees per second, only while it is visible.
 */
using UnityEngine;

public class ObjectRotator : MonoBehaviour 
{
	public int amount = 45;
	
	void Update () 
	{
		transform.Rotate(0, amount*Time.deltaTime, 0);	
	}

	void OnBecameVisible() 
	{
		enabled = true;
	}
	
	void OnBecameInvisible() 
	{
		enabled = false;
	}
}
