using System.Collections.Generic;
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

	// The resources handed out since the last clearing, by path.
	public Dictionary<string, Object> m_resourceMap = new Dictionary<string, Object>();

	void Awake()
	{
		Instance = this;
		// int.Parse throws if the build version is not a number, so Instance is already set but
		// the object is not yet kept across scenes.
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
		// Resources.Load takes paths relative to a Resources folder. "Resources/Character/X" and
		// "Character/X" therefore load the same asset and share one key.
		if (path.StartsWith("Resources/"))
		{
			path = path.Substring("Resources/".Length);
		}
		// Resources.Load gives null when no asset is at the path; the null is stored and returned
		// as well.
		T resource = Resources.Load<T>(path);
		m_resourceMap[path] = resource;
		return resource;
	}

	public void ClearRes()
	{
		// The map is cleared first, because its references would keep every listed asset from
		// being unloaded.
		m_resourceMap.Clear();
		Resources.UnloadUnusedAssets();
	}

	public void StartBundleLoad()
	{
		// Without bundles the table counts as loaded at once and login goes on. With _bUseBundle
		// set this method does nothing.
		if (!_bUseBundle)
		{
			_bBundleLoaded = true;
			LoginMain.Instance.OnBundleTableDownload();
		}
	}
}
