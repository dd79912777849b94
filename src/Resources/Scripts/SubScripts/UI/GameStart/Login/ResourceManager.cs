using UnityEngine;

/// <summary>
/// Hands out the game's resources by their path under Resources/. This build carries its resources
/// with it: there are no bundles to download.
/// </summary>
public class ResourceManager : MonoBehaviour
{
	public static ResourceManager Instance;

	public int _buildVersion;

	public bool _bUseBundle = false;
	public bool _bAgree = true;
	public bool _bNeedPatch = false;
	public bool _bBundleLoaded = false;
	public float _downloadProgress;
	public int _downloadCount;
	public int _downloadEndCount;
	public int _nTXTDownloadedNum;
	public int _nXMLDownloadedNum;

	void Awake()
	{
		Instance = this;
		_buildVersion = int.Parse(PlatformContext.GetBuildVersion());
		DontDestroyOnLoad(gameObject);
	}

	public string GetVersionString()
	{
		return "Ver." + _buildVersion;
	}

	/// <summary>
	/// The folder of the character models, under Resources/.
	/// </summary>
	public static string CharacterPath()
	{
		return "Character/";
	}

	public T RetrieveObject<T>(string path) where T : Object
	{
		if (path.StartsWith("Resources/"))
		{
			path = path.Substring("Resources/".Length);
		}
		return Resources.Load<T>(path);
	}

	public void ClearRes()
	{
		Resources.UnloadUnusedAssets();
	}

	public void StartBunddleLoad()
	{
		if (!_bUseBundle)
		{
			_bBundleLoaded = true;
			LoginMain.Instance.OnBundleTableDownload();
		}
	}
}
