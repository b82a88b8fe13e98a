// Part of the plain UnityEngine stand-in: stands in for the rendering value holders (Renderer and its kinds, Material,
// Shader, Texture, Mesh, MeshFilter, TextMesh, Font, Projector). Nothing is drawn; the host reads the values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		// every material made, for Resources.Load by name
		static readonly List<WeakReference<Material>> _made = new List<WeakReference<Material>>();

		// nothing is drawn: the shader is not kept
		public Material(Shader shader)
		{
			_made.Add(new WeakReference<Material>(this));
		}

		internal static Material Named(string name)
		{
			_made.RemoveAll(r => !r.TryGetTarget(out Material m) || m._destroyed);
			foreach (WeakReference<Material> r in _made)
				if (r.TryGetTarget(out Material m) && m.name == name)
					return m;
			return null;
		}

		/// <summary>
		/// Only color, main texture and name are copied, and the shader is dropped; Unity's
		/// Material(Material) keeps the source's shader and all its properties.
		/// </summary>
		internal Material(Material source) : this((Shader)null)
		{
			color = source.color;
			mainTexture = source.mainTexture;
			name = source.name;
		}

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }

		// nothing is drawn: the offset is not kept (nothing reads it)
		public void SetTextureOffset(string propertyName, Vector2 offset) { }
	}

	public class Renderer : Component
	{
		Material[] _materials = new Material[0];
		bool _instanced;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return _materials.Length > 0 ? _materials[0] : null; }
			set { _materials = new[] { value }; _instanced = false; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])_materials.Clone(); }
			set { _materials = (Material[])value.Clone(); _instanced = false; }
		}

		// this renderer's own copies, "<name> (Instance)", made on first access
		public Material material
		{
			get { Instance(); return sharedMaterial; }
			set { sharedMaterial = value; _instanced = true; }
		}

		public Material[] materials
		{
			get { Instance(); return sharedMaterials; }
			set { sharedMaterials = value; _instanced = true; }
		}

		void Instance()
		{
			if (_instanced)
				return;
			_instanced = true;
			for (int i = 0; i < _materials.Length; i++)
				if (_materials[i] != null)
					_materials[i] = new Material(_materials[i]) { name = _materials[i].name + " (Instance)" };
		}

		// a unit mesh scaled by the transform
		public Bounds bounds { get { return new Bounds { size = transform.lossyScale }; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public sealed class Mesh : Object
	{
		public Color[] colors { get; set; } = new Color[0];
	}

	public sealed class MeshFilter : Component
	{
		Mesh _mesh;

		// this filter's own mesh
		public Mesh mesh
		{
			get { return _mesh ?? (_mesh = new Mesh()); }
			set { _mesh = value; }
		}
	}

	public sealed class Font : Object
	{
	}

	// setting text changes what the host prints
	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
	}

	public class Projector : Behaviour
	{
	}
}
