/// <summary>
/// Names its file before the base Awake runs, and exposes itself as Instance.
/// </summary>
public class SlangFilter1Table : FilterTable
{
	public static SlangFilter1Table Instance;

	public override void Awake()
	{
		Instance = this;
		InfoFileName = "SlangFilter1Table";
		base.Awake();
	}
}
