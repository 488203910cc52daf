// Stand-in for UnityEngine's renderers, materials and textures: nothing is drawn; they keep their state
// (materials, texture, colour). As in Unity, renderer.material / materials give copies owned by that
// renderer, made on first use from the shared materials.
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1f, 1f, 1f, 1f);

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}

		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color") color = value;
		}
	}

	public class Renderer : Component
	{
		/// <summary>The materials as assets (shared between renderers and clones); a builder sets these.</summary>
		public Material[] sharedMaterials = new Material[0];

		// This renderer's own copies, kept outside its fields so clones make their own.
		static readonly ConditionalWeakTable<Renderer, Material[]> owned = new ConditionalWeakTable<Renderer, Material[]>();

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
		}

		public Material material
		{
			get
			{
				Material[] m = materials;
				return m.Length > 0 ? m[0] : null;
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
}
