using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Example;
using UnityEngine;
using Xunit;

public class LoginTests : IDisposable
{
	readonly string _folder;
	readonly StringWriter _output = new StringWriter();
	GameHost _host;

	// The example's answers, and a server list pointing at a free port on this machine.
	public LoginTests()
	{
		_folder = Path.Combine(Path.GetTempPath(), "login-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(_folder);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "login")))
			File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));

		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string list = Path.Combine(_folder, "ServerList.xml");
		File.WriteAllText(list, File.ReadAllText(list).Replace("Port=\"40123\"", "Port=\"" + port + "\""));
	}

	public void Dispose()
	{
		if (_host != null)
			_host.Dispose();
		Directory.Delete(_folder, true);
	}

	bool Run(int maxFrames, params string[] actions)
	{
		_host = new GameHost(_folder, _output);
		_host.LoadScene();
		return _host.Run(actions, maxFrames);
	}

	List<PacketType> Sent()
	{
		return new List<PacketType>(_host.Server.Received);
	}

	[Fact]
	public void TypedAccountSignsInAndTheUISceneIsAskedFor()
	{
		Assert.True(Run(3000, "AnnouncementUI.OnCloseButtonClick", "LoginUI._idInput=tester", "LoginUI.OnLoginButtonClick"), _output.ToString());

		Assert.Equal("UIScene", Application.loadedLevelName);
		Assert.Equal("LobbyBridge", Engine.RequestedLevel);
		Assert.Equal("u1001", ClientSocket.Instance._loginResult.userID);
		Assert.Equal("Tester", UserInfo.Instance.UserInfoData.nickname);
		Assert.Equal(120, UserInfo.Instance.UserInfoData.attackPoint);
		Assert.Equal(2, HeroInven.Instance.HeroCount());
		Assert.Equal(101, HeroInven.Instance.GetHeroInfo(11).weapon_id);
		Assert.Equal(3, ItemInven.Instance.ItemCount);
		Assert.Equal(11, ItemInven.Instance.InfoLilsts[101].equipCharacter);
		Assert.Equal(GuardianTypeEnum.kSpear, TownInfo.Instance._guardianList[0].guardian_type);
		Assert.Equal(2, AchieveStorage.Instance._achieveList.Length);
		Assert.Equal(new[] { PacketType.Login, PacketType.User_Info }, Sent().GetRange(0, 2));
		Assert.Contains(PacketType.LoginNotice, Sent());
		Assert.Contains("LoginUI/_static_LabelLogin: Login", _output.ToString());
	}

	[Fact]
	public void EmptyAccountShowsInputIDAndSendsNothing()
	{
		Assert.True(Run(1500, "AnnouncementUI.OnCloseButtonClick", "LoginUI.OnLoginButtonClick"));

		Assert.True(MessageBoxUI.Instance.gameObject.activeSelf);
		Assert.Equal("Please enter your ID.", MessageBoxUI.Instance._label_Message.text);
		Assert.Empty(Sent());
	}

	[Fact]
	public void ServerThatDoesNotAnswerShowsTheNetworkError()
	{
		File.Delete(Path.Combine(_folder, "Login.json"));

		Assert.True(Run(1500, "AnnouncementUI.OnCloseButtonClick", "LoginUI._idInput=tester", "LoginUI.OnLoginButtonClick"), _output.ToString());

		Assert.Equal(new[] { PacketType.Login }, Sent());
		Assert.False(ConnectUI.Instance.gameObject.activeSelf);
		Assert.Equal(InGameSystemMessage.GetPropertyFromLanguage("NetworkError"), MessageBoxUI.Instance._label_Message.text);
		Assert.Null(Engine.RequestedLevel);
	}

	[Fact]
	public void PacketsGoToTheHandlerOfTheirType()
	{
		Engine.Reset();
		PacketManager manager = new GameObject("PacketManager").AddComponent<PacketManager>();
		List<string> got = new List<string>();
		manager.AddPacket(PacketType.Login, p => got.Add("login"));
		manager.AddPacket(PacketType.User_Info, p => got.Add("user " + p.GetBsonPacket<S2C_UserInfo>().nickname));

		CPacket userInfo = new CPacket();
		userInfo.AddBsonPacket(new S2C_UserInfo { nickname = "Tester" }, PacketType.User_Info);
		manager.RecvPacket(userInfo);
		CPacket noHandler = new CPacket();
		noHandler.AddBsonPacket(new C2S_Hero_Inven(), PacketType.Hero_Inven);
		manager.RecvPacket(noHandler);

		manager.AddPacket(PacketType.User_Info, p => got.Add("replaced"));
		manager.RecvPacket(userInfo);

		Assert.Equal(new[] { "user Tester", "replaced" }, got);
		Engine.Reset();
	}
}
