/*
 * Checks the whole login path, from closing the announcement and typing an ID through the scene
 * changes to the town lobby. It also checks an empty ID and a login that gets no answer, whose
 * network error is shown. Separate tests check single units: packet dispatch by type, a duplicate
 * LoginLoadingUI, and a won guild war loading back into town. Tests that build their own objects
 * call Engine.Reset before and after, so global state from one test does not reach another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LoginTests : IDisposable
{
	readonly ExampleFolder _example = new ExampleFolder();

	string _folder { get { return _example.Folder; } }
	StringWriter _output { get { return _example.Output; } }

	public void Dispose()
	{
		_example.Dispose();
	}

	/// <summary>
	/// Passes the frame limit and actions through; callers assert the bool returned, with the
	/// output as the failure message.
	/// </summary>
	bool Run(int maxFrames, params string[] actions)
	{
		return _example.Run(maxFrames, actions);
	}

	List<PacketType> Sent()
	{
		return _example.Sent();
	}

	[Fact]
	public void TypedAccountSignsInAndTheRunGoesOnToTheTownLobby()
	{
		// Closes the announcement, types the ID into _idInput and clicks login.
		Assert.True(Run(3000, "AnnouncementUI.OnCloseButtonClick", "LoginUI._idInput=tester", "LoginUI.OnLoginButtonClick"), _output.ToString());

		Assert.Contains("[scene] UIScene", _output.ToString());
		Assert.Contains("[scene] LobbyBridge", _output.ToString());
		// The town's answer loads the town through the loading screen; the lobby shows the player.
		Assert.Equal("town_main", Application.loadedLevelName);
		Assert.Contains(PacketType.Town_Info, Sent());
		Assert.Contains("TownLobbyUI/_nickNameLabel: Tester", _output.ToString());
		Assert.Contains("TownLobbyUI/_levelLabel: Lv.5", _output.ToString());
		Assert.False(LoadingUI.Instance.gameObject.activeSelf);
		Assert.Equal(new[] { 101, 102 }, Array.ConvertAll(TownInfo.Instance.TownInfoData.town_objects, o => o.uid));
		// The login scene is gone; what lives on, and the UI scene's shell under its kept root, stay.
		Assert.Null(GameObject.Find("LoginUI"));
		Assert.Null(LoginMain.Instance);
		// The message box's grandparent is the UIManager, which shows that the UI scene's shell
		// survived the scene changes.
		Assert.Same(UIManager.Instance.transform, MessageBoxUI.Instance.transform.parent.parent);
		Assert.NotNull(ConnectUI.Instance);
		Assert.False(ConnectUI.Instance.gameObject.activeSelf);
		Assert.Equal("u1001", ClientSocket.Instance._loginResult.userID);
		Assert.Equal("Tester", UserInfo.Instance.UserInfoData.nickname);
		Assert.Equal(120, UserInfo.Instance.UserInfoData.attackPoint);
		Assert.Equal(5, HeroInven.Instance.HeroCount());
		Assert.Equal(101, HeroInven.Instance.GetHeroInfo(11).weapon_id);
		Assert.Equal(21, ItemInven.Instance.ItemCount);
		Assert.Equal(11, ItemInven.Instance.InfoLists[101].equipCharacter);
		Assert.Equal(GuardianTypeEnum.kSpear, TownInfo.Instance._guardianList[0].guardian_type);
		Assert.Equal(2, AchieveStorage.Instance._achieveList.Length);
		// Login is the first packet sent and User_Info the second.
		Assert.Equal(new[] { PacketType.Login, PacketType.User_Info }, Sent().GetRange(0, 2));
		Assert.Contains(PacketType.LoginNotice, Sent());
		Assert.Contains("LoginUI/_static_LabelLogin: Login", _output.ToString());
	}

	[Fact]
	public void EmptyAccountShowsInputIDAndSendsNothing()
	{
		// No ID is typed, so the empty-ID message appears and no packet is sent at all.
		Assert.True(Run(1500, "AnnouncementUI.OnCloseButtonClick", "LoginUI.OnLoginButtonClick"));

		Assert.True(MessageBoxUI.Instance.gameObject.activeSelf);
		Assert.Equal("Please enter your ID.", MessageBoxUI.Instance._label_Message.text);
		Assert.Empty(Sent());
	}

	[Fact]
	public void ServerThatDoesNotAnswerShowsTheNetworkError()
	{
		// Deleting Login.json leaves the login request with no answer.
		File.Delete(Path.Combine(_folder, "Login.json"));

		Assert.True(Run(1500, "AnnouncementUI.OnCloseButtonClick", "LoginUI._idInput=tester", "LoginUI.OnLoginButtonClick"), _output.ToString());

		// Only Login is sent and the connect screen is hidden again; no level load is ever
		// requested.
		Assert.Equal(new[] { PacketType.Login }, Sent());
		Assert.False(ConnectUI.Instance.gameObject.activeSelf);
		Assert.Equal(InGameSystemMessage.GetPropertyFromLanguage("NetworkError"), MessageBoxUI.Instance._label_Message.text);
		Assert.Null(Engine.RequestedLevel);
	}

	[Fact]
	public void PacketsGoToTheHandlerOfTheirType()
	{
		// This test builds its own PacketManager outside a run, so the engine is reset first.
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
		// A packet whose type has no handler adds nothing to got, and the test goes on without an
		// exception.
		manager.RecvPacket(noHandler);

		// Adding a handler for a type that already has one replaces it, so the second User_Info
		// yields only "replaced".
		manager.AddPacket(PacketType.User_Info, p => got.Add("replaced"));
		manager.RecvPacket(userInfo);

		Assert.Equal(new[] { "user Tester", "replaced" }, got);
		Engine.Reset();
	}

	[Fact]
	public void SecondLoginLoadingUIDestroysItselfAndLeavesTheFirstAsInstance()
	{
		Engine.Reset();
		LoginLoadingUI first = NewLoginLoadingUI();
		NewLoginLoadingUI();
		// One frame lets the second object run its startup, where it destroys itself.
		Engine.Frame(1f / 30f);

		Assert.Same(first, LoginLoadingUI.Instance);
		Engine.Reset();
	}

	static LoginLoadingUI NewLoginLoadingUI()
	{
		GameObject go = new GameObject("LoginLoadingUI");
		// The object stays inactive until _root is set; Unity defers Awake on an inactive object,
		// so Awake sees _root already set.
		go.SetActive(false);
		LoginLoadingUI ui = go.AddComponent<LoginLoadingUI>();
		ui._root = new GameObject("Root").AddComponent<UIRoot>();
		go.SetActive(true);
		return ui;
	}

	[Fact]
	public void WonGuildWarWithNoAltarScreenHidesTheLoadingScreen()
	{
		_example.RunAfterLogin();
		// The GuildWar object is kept across scene loads, and a win is recorded in PvpTeamManager.
		GameObject guildWar = new GameObject("GuildWar");
		guildWar.AddComponent<GuildWar>();
		GameObject.DontDestroyOnLoad(guildWar);
		PvpTeamManager.Instance._isWin = (int)PvpTeamIsWin.kWin;

		// Loads the town with the guild war's state; the loading screen must still close, and the
		// win message must show.
		LoadingUI.Instance.LoadScene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kGuildWarUI);
		Assert.True(_example.Host.Run(new string[0], 1000), _output.ToString());

		Assert.False(LoadingUI.Instance.gameObject.activeSelf);
		Assert.Equal("You won the attack!", MessageBoxUI.Instance._label_Message.text);
	}
}
