/// <summary>
/// Names its file before the base Awake runs, and exposes itself as Instance.
/// </summary>
public class SlangFilter2Table : FilterTable
{
	public static SlangFilter2Table Instance;

	public override void Awake()
	{
		Instance = this;
		InfoFileName = "SlangFilter2Table";
		base.Awake();
	}
}
