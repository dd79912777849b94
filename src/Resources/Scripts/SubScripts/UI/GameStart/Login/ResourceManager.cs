using UnityEngine;

/// <summary>
/// Hands out the game's resources by their path under Resources/.
/// </summary>
public class ResourceManager : MonoBehaviour
{
	public static ResourceManager Instance;

	public int _buildVersion;

	void Awake()
	{
		Instance = this;
	}

	public T RetrieveObject<T>(string path) where T : Object
	{
		if (path.StartsWith("Resources/"))
		{
			path = path.Substring("Resources/".Length);
		}
		return Resources.Load<T>(path);
	}
}
