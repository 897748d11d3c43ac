/*
 * Makes the shadow follow the live car or its replay copy on x and z at its own height, copying
 * only the target's yaw.
 */
using UnityEngine;

public class JJeepShadow : MonoBehaviour {
	public Transform targetObject;
	public Transform targetObjectReplay;
	public Transform whichObject;
	
	// Use this for initialization
	void Start () {
		
		changeToNormalPlay();
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position = new Vector3(whichObject.position.x,transform.position.y,whichObject.position.z);
		
		transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,whichObject.rotation.eulerAngles.y,transform.rotation.eulerAngles.z));
	}
	
	/// <summary>
	/// Start selects the live car; these two methods only change which transform Update tracks.
	/// </summary>
	public void changeToNormalPlay(){
		whichObject = targetObject;
	}
	public void changeToRePlay(){
		whichObject = targetObjectReplay;
	}
}
