// Part of the Unity engine stand-in: renderers, materials, flat-colour textures, cameras and lights; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public bool flipX, flipY;
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> ();
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4> ();
		readonly HashSet<string> keywords = new HashSet<string> ();

		public Color color {
			get { return GetColor ("_Color"); }
			set { SetColor ("_Color", value); }
		}

		public void SetColor (string name, Color value) { colors [name] = value; }
		public Color GetColor (string name) { return colors.TryGetValue (name, out Color value) ? value : Color.white; }
		public void SetFloat (string name, float value) { floats [name] = value; }
		public float GetFloat (string name) { return floats.GetValueOrDefault (name); }
		public void SetVector (string name, Vector4 value) { vectors [name] = value; }
		public Vector4 GetVector (string name) { return vectors.GetValueOrDefault (name); }
		public void EnableKeyword (string keyword) { keywords.Add (keyword); }
		public bool IsKeywordEnabled (string keyword) { return keywords.Contains (keyword); }
	}

	/// <summary>
	/// An image, held as one flat colour.
	/// </summary>
	public class Texture : Object
	{
		public Color color;
	}

	public class RenderTexture : Texture { }

	public static class Graphics
	{
		/// <summary>
		/// Writes source, tinted by the material's colour, into dest.
		/// </summary>
		public static void Blit (Texture source, RenderTexture dest, Material mat)
		{
			dest.color = source.color * mat.color;
		}
	}

	/// <summary>
	/// Renders its backgroundColor as its image, into targetTexture when one is set; looks along +z.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, aspect = 16f / 9;
		public Color backgroundColor;
		public RenderTexture targetTexture;

		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			Vector3 p = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float halfHeight = p.z * MathF.Tan (fieldOfView * MathF.PI / 360);
			return new Vector3 (0.5f + p.x / (2 * halfHeight * aspect), 0.5f + p.y / (2 * halfHeight), p.z);
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
		public Color color = Color.white;
	}
}
