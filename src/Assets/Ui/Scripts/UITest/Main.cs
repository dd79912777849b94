using UnityEngine;

/// <summary>
/// The game's root object, kept from scene to scene.
/// </summary>
public class Main : MonoBehaviour
{
	public static Main Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void OnExitGame()
	{
		Application.Quit();
	}
}
