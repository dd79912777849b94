// Stand-in for the Unity engine (UnityEngine): LayerMask, the project's named layers.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		// The layers as the project's settings name them; -1 for a name they don't hold.
		static readonly string[] _layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "NGUI" };

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(_layers, layerName);
		}
	}
}
