/*
 * Holds just a background texture; ExecuteInEditMode makes it also run in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Static Background")]
public class StaticBackground : MonoBehaviour {

    public Texture2D background;
}
