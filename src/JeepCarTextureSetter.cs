using UnityEngine;

/// <summary>
/// Puts the two teams' textures on the materials that the cars' renderers share.
/// </summary>
public class JeepCarTextureSetter : MonoBehaviour
{
	public Material myTeamMaterial;
	public Material oppTeamMaterial;
	public Texture[] teamTextures;	// 32, by team id

	public void SetTextures()
	{
		GameGlobals gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		myTeamMaterial.mainTexture = teamTextures[gameGlobals.gMyTeamId];
		oppTeamMaterial.mainTexture = teamTextures[gameGlobals.gOppTeamId];
	}
}
