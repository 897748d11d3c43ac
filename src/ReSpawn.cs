using UnityEngine;

/// <summary>
/// Plays the respawn effect sound at this object's position.
/// </summary>
public class ReSpawn : MonoBehaviour
{
	public AudioClip effectSound;

	public void FireEffect()
	{
		if (effectSound)
		{
			AudioSource.PlayClipAtPoint(effectSound, transform.position);
		}
	}
}
