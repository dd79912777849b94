using UnityEngine;

/// <summary>
/// The hero screen's growth state (HeroUIConst.StateType.kStateUP), on the object of its panel HeroUIUP:
/// the enchant's stages (0 the materials, 1 the enchant sent, 3 its result) and the level-up panel (stage 5).
/// </summary>
public class HeroUIStateUP : HeroUIStateBase
{
	const int kStageLevelUp = 5;

	public static HeroUIStateUP Instance;

	public GameObject[] _stages;

	/// <summary>The answer to the last enchant.</summary>
	public S2C_Hero_Enchant packetResult = new S2C_Hero_Enchant();

	HeroUIUP _ui;
	int _stage;

	void Awake()
	{
		Instance = this;
		_ui = GetComponent<HeroUIUP>();
		Hide();
	}

	/// <summary>Opens the enchant over the hero info.</summary>
	public override void Show()
	{
		base.Show();
		_stages[kStageLevelUp].SetActive(false);
		SwitchStage(0);
		HeroUIShare.Instance.Setup();
	}

	/// <summary>Opens the level-up with EXP books over the hero info.</summary>
	public void ShowUpLevel()
	{
		base.Show();
		for (int i = 0; i < _stages.Length; ++i)
			_stages[i].SetActive(false);
		_ui.SetupHeroUpgrade();
	}

	public void SwitchStage(int stage)
	{
		_stage = stage;
		for (int i = 0; i < kStageLevelUp; ++i)
			_stages[i].SetActive(i == stage);

		if (stage == 1)
			Send_C2S_Hero_Enchant(HeroInven.Instance.ActiveHero.uid);
		else if (stage == 0)
			_ui.SetupStageNew();
	}

	public void Send_C2S_Hero_Enchant(int uid)
	{
		PacketManager.Instance.AddPacket(PacketType.Hero_Enchant, new EventHandler(Recv_S2C_Hero_Enchant));

		C2S_Hero_Enchant data = new C2S_Hero_Enchant();
		data.hero_uid = uid;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(data, PacketType.Hero_Enchant);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	void Recv_S2C_Hero_Enchant(CPacket packet)
	{
		packetResult = packet.GetBsonPacket<S2C_Hero_Enchant>();
		if (packetResult.errorCode == 0)
		{
			HeroInfo hero = HeroInven.Instance.GetHeroInfo(packetResult.hero_uid);
			hero.enchant = packetResult.enchant;
			hero.enchantPoint = packetResult.enchantPoint;
			UserInfo.Instance.UserInfoData.gold = packetResult.gold;
		}

		// The stage's animation ends at once here.
		if (_stage == 1)
			_ui.OnTweenFinishedHandler();
		else if (packetResult.errorCode == 0)
			_ui.SetupStageNew();
		else
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Text_HeroUI_UP5_BackTitle"));
	}
}
