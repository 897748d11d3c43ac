/*
 * Once at startup, destroys the jeep, silhouette and shadow objects for both sides in every slot
 * at or above the car count held by the scene's GameGlobals object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameCarCountController : MonoBehaviour {

	public GameObject[] myJeepObjects;
	public GameObject[] oppJeepObjects;
	public GameObject[] myJeepSilueteObjects;
	public GameObject[] oppJeepSilueteObjects;
	public GameObject[] myJeepShadowObjects;
	public GameObject[] oppJeepShadowObjects;

	private GameGlobals gameGlobals;
 
	// Use this for initialization
	void Start () {
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));

		// A count of 2 destroys slots 2 and 3, and a count of 4 or more destroys nothing.
		for (int i = gameGlobals.gCarCount; i < 4; i++) {
			Destroy(myJeepObjects[i]); 
			Destroy(oppJeepObjects[i]); 
			Destroy(myJeepSilueteObjects[i]); 
			Destroy(oppJeepSilueteObjects[i]); 
			Destroy(myJeepShadowObjects[i]); 
			Destroy(oppJeepShadowObjects[i]); 
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
