// Stand-in for the Unity engine (UnityEngine): Camera. Nothing is drawn; the scripts find the cameras
// by name or tag, and ask where a point falls on the screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The enabled cameras on active objects, as the engine lists them.
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> cameras = new List<Camera>();
				foreach (GameObject root in Engine.Roots)
					foreach (Camera c in root.GetComponentsInChildren<Camera>())
						if (c.enabled)
							cameras.Add(c);
				return cameras.ToArray();
			}
		}

		// The first of them on an object tagged "MainCamera".
		public static Camera main
		{
			get { return System.Array.Find(allCameras, c => c.tag == "MainCamera"); }
		}

		// Nothing is drawn: a point falls on the screen where it is in the world.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}
}
