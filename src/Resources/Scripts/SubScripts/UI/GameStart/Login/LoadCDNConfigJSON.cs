/// <summary>
/// The CDN's configuration; no CDN serves this build, so it is never loaded.
/// </summary>
public class LoadCDNConfigJSON
{
	public static LoadCDNConfigJSON Instance = new LoadCDNConfigJSON();

	public bool IsLoaded;
}
