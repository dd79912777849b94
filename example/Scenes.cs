using System;
using System.Collections.Generic;
using HELLO_HERO;

namespace Example
{
	/// <summary>
	/// The game's scenes as the host builds them, in place of Unity's scene files: for each scene the
	/// scripts that its objects carry, in waking order; the widget arrays that its scripts index past
	/// three; and the prefabs that its scripts instantiate, each an object that carries its script.
	/// </summary>
	public static class Scenes
	{
		public const string kLogin = "LoginScene";

		public static readonly Dictionary<string, Type[]> Lists = new Dictionary<string, Type[]>
		{
			{
				kLogin, new[]
				{
					typeof(Main), typeof(ResourceManager), typeof(SoundManager), typeof(DataTable), typeof(PacketManager),
					typeof(ClientSocket), typeof(PlatformContext), typeof(UserInfo), typeof(HeroInven), typeof(ItemInven),
					typeof(TownInfo), typeof(AchieveStorage), typeof(PvpArenaManager), typeof(PvpTeamManager),
					typeof(MessageBoxUI), typeof(ConnectUI), typeof(ExitMessageBoxUI), typeof(AnnouncementUI), typeof(HTMLView),
					typeof(LoginLoadingUI), typeof(LoginUI), typeof(PrologueUI), typeof(JapanLoginUI), typeof(LoginMain),
				}
			},
			{
				"UIScene", new[]
				{
					typeof(TopInfoUI), typeof(MessageBoxUI), typeof(ConnectUI), typeof(ExitMessageBoxUI), typeof(GameOptionsUI),
				}
			},
		};

		/// <summary>"Script.field": the length of a widget array that its script indexes past three.</summary>
		public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
		{
		};

		/// <summary>"Script.field": the script that the prefab in that field carries.</summary>
		public static readonly Dictionary<string, Type> Prefabs = new Dictionary<string, Type>
		{
		};
	}
}
