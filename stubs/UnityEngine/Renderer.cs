// Stand-in for the Unity engine (UnityEngine): Renderer, the part of an object that draws it with a
// material. Nothing is drawn; the scripts read and change the material's values.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material _material;

		public Material sharedMaterial;
		public bool enabled = true;

		// As in the engine: the first use gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (_material == null && sharedMaterial != null)
					_material = new Material(sharedMaterial);
				return _material;
			}
		}
	}
}
