/// <summary>
/// The hero screen's info state (HeroUIConst.StateType.kStateInfo): the panel HeroUIInfo on the hero shown.
/// </summary>
public class HeroUIStateInfo : HeroUIStateBase
{
	void Awake()
	{
		Hide();
	}

	public override void Show()
	{
		base.Show();
		HeroUIInfo.Instance.Show();
	}

	public override void Hide()
	{
		base.Hide();
		if (HeroUIInfo.Instance != null)
			HeroUIInfo.Instance.Hide();
	}
}
