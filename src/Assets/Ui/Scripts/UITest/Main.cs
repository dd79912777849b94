using UnityEngine;

/// <summary>
/// The game's root object, kept from scene to scene.
/// </summary>
public class Main : MonoBehaviour
{
	public static Main Instance;

	/// <summary>The player pressed on the battle field.</summary>
	public bool onLeftButtonDown;

	/// <summary>The portal where the player appears in the town after a battle.</summary>
	public string responePosition;

	// The login's atlases, unloaded once the login is behind (LobbyBridge).
	public UIAtlas LoginAtlas;
	public UIAtlas PrologueAtlas;

	/// <summary>
	/// The login's loading screen, kept into the UI scene (LoginLoadingUI's root) until LobbyBridge destroys it.
	/// </summary>
	public GameObject LoginLoadingObj { get; set; }

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		if (LoginLoadingUI.Instance != null)
		{
			LoginLoadingObj = LoginLoadingUI.Instance._root.gameObject;
		}
	}

	/// <summary>The player pressed on the battle field.</summary>
	public void OnMouseDown()
	{
		onLeftButtonDown = true;
	}

	public void OnExitGame()
	{
		Application.Quit();
	}
}
