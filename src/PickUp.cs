using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
[AddComponentMenu("Third Person Props/Pickup")]
public class PickUp : MonoBehaviour {
	
	public PickupType pickupType;    // type of pickup object
	public int        amount    = 1;  // basic unit for health/score; ie. a health pickup can bring additional 100 health
	public AudioClip  sound;          // pickup sound			
	public float      soundVolume   = 0.5f;
	public Transform startTransform;
	
	public bool used;							//has the object to be used yet?
	private float pickedUpTime;        //time of block collection
	
	private MeshRenderer msRender;       
	private MeshRenderer healthPlanerenderer;
	private GameLogicControl gameLogicControl;
	
	
	// Use this for initialization
	void Start () {
		msRender = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		healthPlanerenderer =(MeshRenderer)	transform.Find("glowplane").GetComponent(typeof(MeshRenderer));
		gameLogicControl = (GameLogicControl)FindObjectOfType(typeof(GameLogicControl));
		
		
		// Starts as already used so the pickup stays hidden for the first 25 seconds, then Update
		// places it.
		used = true;
		pickedUpTime = Time.time;
		msRender.enabled = false;
		healthPlanerenderer.enabled = false;
		// This stores a reference to the same Transform, not a copy, so respawn points follow the
		// pickup's current position.
		startTransform=transform;
		startAnyPoint();
	}
	
	void Update(){
	  //if the object was used and the grace period is over, recreate it
	    if (used == true && (Time.time-pickedUpTime) > 25)
		{
			startAnyPoint();
	        used = false;
			msRender.enabled =true;
			healthPlanerenderer.enabled = true;
		}
	}
	
	// apply specific pickup function
	bool ApplyPickup(JCarScore playerStatus) {
		switch (pickupType) {
		case PickupType.Health:
			playerStatus.AddHealth(amount);
			break;
		case PickupType.ExtraScore:
			// Random.Range with ints excludes the upper bound, so the multiplier is 1 to 9; e.g.
			// 4*50*round 3 gives 600.
			int randomScore=Random.Range(1,10)*50*gameLogicControl.gameRound;
		    playerStatus.addScore(randomScore);
			break;
		}
		return true;
	}
	
	// handle collision with player	
	void OnTriggerEnter(Collider col)
	{
		 //check if player collected the block then apply changes
		if(used==false){
				// Only a collider with a JCarScore collects the pickup.
				JCarScore playerStatus = (JCarScore) col.GetComponent(typeof(JCarScore));
				if (playerStatus == null) return;
				// Set before applying so a second trigger in the same frame cannot collect twice.
				used = true;
				ApplyPickup(playerStatus);		//apply all changes

		        pickedUpTime = Time.time;    //block was used at this time.
				msRender.enabled =false;
				healthPlanerenderer.enabled = false;

				if (sound) AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
		}
	}
	
	// script helpers	
	void Reset() {
		// set collider as trigger	    
		if (collider == null) {
			gameObject.AddComponent(typeof(SphereCollider));
		}
		// Pickups are detected through OnTriggerEnter, so the collider must be a trigger.
		collider.isTrigger = true;
	}
	
	void startAnyPoint(){
	    RaycastHit hit = new RaycastHit();
		// Casts down from 32.5 units above a point up to 20 units off the current position on X
		// and Z.
		Vector3 castFrom = startTransform.position+new Vector3(Random.Range(-20,20),32.5f,Random.Range(-20,20));
	    // If the ray hits nothing within 200 units the pickup keeps its old position.
	    if (Physics.Raycast( castFrom, Vector3.down, out hit,200)) 
		{
			// Lifted one unit so the pickup sits above the ground it hit.
			transform.position=hit.point+new Vector3(0,1,0);
		}
	
	}
	
}
