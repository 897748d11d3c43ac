// Stand-in for Unity's assets and their components (Texture, Texture2D, Material, Renderer,
// MeshRenderer, AudioClip, AudioSource, Font, Camera), written for this project. There is no
// screen and no sound device: textures only have a name and a size, sources only know if they play.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int w, h;
		public virtual int width { get { return w; } }
		public virtual int height { get { return h; } }
	}

	public class Texture2D : Texture
	{
		internal Texture2D(string name, int width, int height) { this.name = name; w = width; h = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class AudioClip : Object
	{
		internal AudioClip(string name) { this.name = name; }
	}

	public class Font : Object
	{
		internal Font(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool ignoreListenerVolume;
		internal bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip == null) throw new ArgumentNullException("clip");
		}
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1); }
	}

	/// <summary>A 60 degree perspective camera onto the 480x320 screen, looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float scale = 160 / Mathf.Sin(Mathf.PI / 6) * Mathf.Cos(Mathf.PI / 6) / (p.z == 0 ? 0.0001f : p.z);
			return new Vector3(240 + p.x * scale, 160 + p.y * scale, p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 s = WorldToScreenPoint(position);
			return new Vector3(s.x / 480, s.y / 320, s.z);
		}
	}
}
