using UnityEngine;

public class JBallShadow : MonoBehaviour {

	public Transform targetObject;
	public Transform targetObjectReplay;
	public Transform whichObject;
	
	// Use this for initialization
	void Start () {
		changeToNormalPlay();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Follows whichObject in x and z only and keeps the shadow's own height.
		transform.position = new Vector3(whichObject.position.x,transform.position.y,whichObject.position.z);
	}
	
	public void changeToNormalPlay() {
		whichObject = targetObject;
	}
	
	/// <summary>
	/// Switches the followed object; changeToNormalPlay switches back to targetObject.
	/// </summary>
	public void changeToRePlay() {
		whichObject = targetObjectReplay;
	}
}
