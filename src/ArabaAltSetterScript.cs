/*
 * Keeps this plane under the target car at the plane's own height and turns it level toward the
 * opponent goal while the car holds the ball, or toward the ball otherwise. It swaps the first
 * material's texture between two maps whenever the car's press-ball flag changes.
 */
using UnityEngine;

public class ArabaAltSetterScript : MonoBehaviour {

	public JCarPlayer targetCar;
	
	public Transform balltarget;
	public Transform opponentKale;
	
	public Texture normalMap;
	public Texture pressMap;
	
	/// <summary>
	/// Last texture state applied, so the material is only touched on the frame the flag flips.
	/// </summary>
	private bool isPress;
	// Use this for initialization
	void Start () {
		isPress = false;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		backCameraSetter();
		controlTexture();
	}
	
	
	private void controlTexture(){
		if(targetCar && targetCar.myJRouteCar.isPressBall != isPress){
			isPress = targetCar.myJRouteCar.isPressBall;
			setPlaneTexture(isPress);
			
			
		}
	} 
	
	private void setPlaneTexture(bool isPressed){
		if(!isPressed){
			
			((MeshRenderer)GetComponent(typeof(MeshRenderer))).materials[0].mainTexture = normalMap;
			
		}else{
			
			((MeshRenderer)GetComponent(typeof(MeshRenderer))).materials[0].mainTexture = pressMap;
		}
	}
	private void backCameraSetter(){
		if(!targetCar){
			return;
		}
		
		Vector3 backcarPosition = targetCar.transform.position;
		transform.position = new Vector3(backcarPosition.x,transform.position.y,backcarPosition.z);
		
		
		if(targetCar.myCarBallFrontKeeper.isBallMine){
			transform.LookAt(new Vector3(opponentKale.position.x,transform.position.y	,opponentKale.position.z));
		}else{
			transform.LookAt(new Vector3(balltarget.position.x,transform.position.y,balltarget.position.z));
		}
	}
	
}
