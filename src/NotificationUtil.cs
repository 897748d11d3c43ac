using UnityEngine;

/// <summary>
/// Holds only a sent flag and a pending request field; Start and Update are empty.
/// </summary>
public class NotificationUtil : MonoBehaviour {
	
	bool tokenSent;
	WWW wwwToken;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
