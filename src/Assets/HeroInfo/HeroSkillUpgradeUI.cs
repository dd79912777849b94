using UnityEngine;

/// <summary>
/// The panel of a hero's skills beside the hero info; it resets the skills' levels.
/// </summary>
public class HeroSkillUpgradeUI : MonoBehaviour
{
	public static HeroSkillUpgradeUI Instance;

	HeroInfo _heroInfo;

	void Awake()
	{
		Instance = this;
		Hide();
	}

	public void Show(HeroInfo hero)
	{
		_heroInfo = hero;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>Sends the skill reset that the hero info asked to confirm; HeroUIInfo takes the answer.</summary>
	public void OnClickSkillResetConfirm()
	{
		C2S_Hero_Skill_Reset data = new C2S_Hero_Skill_Reset();
		data.hero_uid = _heroInfo.uid;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(data, PacketType.Hero_Skill_Reset);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}
}
