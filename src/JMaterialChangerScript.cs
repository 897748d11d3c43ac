using UnityEngine;

public class JMaterialChangerScript : MonoBehaviour {
	public Material burnMaterial;
	public Material normalMaterial;
	
	public MeshRenderer mesh;
	// Use this for initialization
	void Start () {
		// This overrides any mesh set in the Inspector and needs a child named hummer_3ds01.
		mesh = (MeshRenderer) transform.Find("hummer_3ds01").GetComponent(typeof(MeshRenderer));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void changeToNormalMaterial(){
		mesh.material = normalMaterial;
	}
	public void changeToBurnMaterial(){
		mesh.material = burnMaterial;
	}
}
