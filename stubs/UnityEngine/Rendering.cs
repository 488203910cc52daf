// Stand-in for UnityEngine's renderers, materials and textures: nothing is drawn; they keep their state
// (enabled, materials, texture, colour). As in Unity, renderer.material / materials give copies owned by that
// renderer, made on first use from the shared materials.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1f, 1f, 1f, 1f);
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color") color = value;
			else colors[propertyName] = value;
		}

		public Color GetColor(string propertyName)
		{
			if (propertyName == "_Color") return color;
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f);
		}
	}

	public class Renderer : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		/// <summary>The materials as assets (shared between renderers and clones); a builder sets these.</summary>
		public Material[] sharedMaterials = new Material[0];

		// This renderer's own copies, kept outside its fields so clones make their own.
		static readonly ConditionalWeakTable<Renderer, Material[]> owned = new ConditionalWeakTable<Renderer, Material[]>();

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set
			{
				if (sharedMaterials.Length == 0) sharedMaterials = new Material[1];
				sharedMaterials[0] = value;
				owned.Remove(this);
			}
		}

		public Material[] materials
		{
			get
			{
				Material[] m;
				if (!owned.TryGetValue(this, out m))
				{
					m = new Material[sharedMaterials.Length];
					for (int i = 0; i < m.Length; i++) m[i] = sharedMaterials[i] != null ? new Material(sharedMaterials[i]) : null;
					owned.Add(this, m);
				}
				return (Material[])m.Clone();
			}
			set
			{
				Material[] m = value != null ? (Material[])value.Clone() : new Material[0];
				sharedMaterials = (Material[])m.Clone();
				owned.Remove(this);
				owned.Add(this, m);
			}
		}

		public Material material
		{
			get
			{
				Material[] m = materials;
				return m.Length > 0 ? m[0] : null;
			}
			set
			{
				Material[] m = materials;
				if (m.Length == 0) m = new Material[1];
				m[0] = value;
				materials = m;
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
}
