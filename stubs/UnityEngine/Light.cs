// Stand-in for the Unity engine (UnityEngine): Light, a light in the scene. Nothing is lit here.
namespace UnityEngine
{
	public class Light : Component
	{
	}
}
