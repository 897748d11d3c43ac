using UnityEngine;

/// <summary>
/// Plays the respawn effect sound at this object's position.
/// </summary>
public class ReSpawn : MonoBehaviour
{
	public AudioClip effectSound;

	public void FireEffect()
	{
		AudioSource.PlayClipAtPoint(effectSound, transform.position);
	}
}
