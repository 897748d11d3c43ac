/*
 * Holds a public logText string for the inspector, and its Update and OnGUI handlers do nothing.
 */
using UnityEngine;

public class GameHUDLog : MonoBehaviour
{
    public string logText;
    
	
	void Update ()
	{
	}

    void OnGUI()
    {
    }
}
