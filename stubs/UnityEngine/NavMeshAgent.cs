// Stand-in for the Unity engine (UnityEngine): NavMeshAgent, which walks an object over the navigation
// mesh. Nothing walks here; the screens that show a model only take the agent off it.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float radius = 0.5f;
		public float height = 2f;
	}
}
