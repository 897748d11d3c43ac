/*
 * Copies the targets set in the inspector into a static array during Awake, for other code to
 * read.
 */
using UnityEngine;

public class JCarTargetsInitializer : MonoBehaviour {
	public static GameObject[] targets;
	public GameObject[] tempTargets;

	private void Awake (){
		targets = tempTargets;
	}

}
