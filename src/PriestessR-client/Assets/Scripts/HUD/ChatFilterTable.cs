/// <summary>
/// Names its file before the base Awake runs, and exposes itself as Instance.
/// </summary>
public class ChatFilterTable : FilterTable
{
	public static ChatFilterTable Instance;

	public override void Awake()
	{
		Instance = this;
		InfoFileName = "ChatFilterTable";
		base.Awake();
	}
}
