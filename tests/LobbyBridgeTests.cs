using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class LobbyBridgeTests
{
	[Fact]
	public void TownInfoAnswerIsKept()
	{
		Engine.Reset();
		using (GameServer server = new GameServer(Path.Combine(AppContext.BaseDirectory, "login"), "127.0.0.1", 0))
		{
			new GameObject("PacketManager").AddComponent<PacketManager>();
			new GameObject("ClientSocket").AddComponent<ClientSocket>().ConnectToServer("127.0.0.1", server.Port);
			TownInfo town = new GameObject("TownInfo").AddComponent<TownInfo>();

			town.Send_C2S_TownInfo(false);
			// The answer comes on the socket's thread: give it real time between frames.
			Frames.RunUntil(() =>
			{
				Thread.Sleep(2);
				return town.TownInfoData != null;
			}, 2000);

			Assert.Equal(new[] { 101, 102 }, Array.ConvertAll(town.TownInfoData.town_objects, o => o.uid));
			Assert.Equal(2, town.TownInfoData.town_objects[1].table_id);
		}
		Engine.Reset();
	}
}
