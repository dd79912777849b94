// Stand-in for the Unity engine (UnityEngine): Material and Texture. Nothing is drawn; a material
// keeps the colour values its shader would read, its texture and the texture's offset.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			_colors = new Dictionary<string, Color>(source._colors);
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
		}

		public bool HasProperty(string propertyName) { return _colors.ContainsKey(propertyName); }
		public Color GetColor(string propertyName) { return _colors.TryGetValue(propertyName, out Color c) ? c : Color.clear; }
		public void SetColor(string propertyName, Color color) { _colors[propertyName] = color; }
	}

	public class Texture : Object
	{
		public int width;
	}
}
