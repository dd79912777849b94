using UnityEngine;

/// <summary>
/// The adventure test scene's starter.
/// </summary>
public class TestMain : MonoBehaviour
{
	public static TestMain Instance;

	void Awake()
	{
		Instance = this;
	}

	public GameObject _backGround;

	/// <summary>The test scene's background is up.</summary>
	public void LoadedBackGround()
	{
		_backGround.SetActive(true);
	}
}
