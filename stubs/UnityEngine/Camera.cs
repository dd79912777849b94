// Stand-in for the Unity engine (UnityEngine): Camera. Nothing is drawn; the scripts only find the
// main camera to turn towards it.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first enabled camera on an active object tagged "MainCamera", as the engine finds it.
		public static Camera main
		{
			get
			{
				foreach (GameObject root in Engine.Roots)
					foreach (Camera c in root.GetComponentsInChildren<Camera>())
						if (c.enabled && c.tag == "MainCamera")
							return c;
				return null;
			}
		}
	}
}
