/*
 * Holds a rectangle as min and max 2D corners, both zero by default.
 */
using UnityEngine;

/// <summary>
/// 	Boundary.
/// </summary>
public class Boundary : MonoBehaviour
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
	
}
