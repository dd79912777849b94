/*
 * Drives the sign-in screens over a fresh copy of the example's answers. It checks that a visitor
 * account bound to an e-mail signs in again with it, and that a wrong password is refused. Each
 * test owns an ExampleFolder, disposed afterwards, whose host records every packet type the game
 * sends.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AccountTests : IDisposable
{
	readonly ExampleFolder _example = new ExampleFolder();

	public void Dispose()
	{
		_example.Dispose();
	}

	/// <summary>
	/// Reads the label whether or not the box is still open, so it gives the last message shown.
	/// </summary>
	string Message()
	{
		return MessageBoxUI.Instance._label_Message.text;
	}

	[Fact]
	public void VisitorBindsAnEmailAndSignsInWithIt()
	{
		// The first bind click comes before any e-mail is typed, so it raises the invalid-address
		// message, which OnOkClick closes before the real bind.
		Assert.True(_example.Run(3000, "ClientSocket.IsChangeLoginState=true", "AnnouncementUI.OnCloseButtonClick", "JapanLoginUI.OnVisitorLogin",
			"IDBindingUI.Show", "IDBindingUI.OnClickBlindBtn", "MessageBoxUI.OnOkClick",
			"IDBindingUI.InputEmail=tester@example.com", "IDBindingUI.InputPassWord=abc123", "IDBindingUI.OnClickBlindBtn"), _example.Output.ToString());

		string account = PlayerPrefs.GetString("KakaoKey");
		Assert.Equal(32, account.Length);
		Assert.Equal(PacketType.Login, _example.Sent()[0]);
		Assert.Contains("MessageBoxUI/_label_Message: Please enter a valid e-mail address.", _example.Output.ToString());
		Assert.Equal("Your account is now bound to this e-mail.", Message());

		// With the prefs wiped, the key read after the e-mail sign-in must have been stored again
		// by that sign-in, and it must equal the visitor's.
		PlayerPrefs.DeleteAll();
		_example.Host.LoadScene();
		Assert.True(_example.Host.Run(new[] { "ClientSocket.IsChangeLoginState=true", "AnnouncementUI.OnCloseButtonClick", "JapanLoginUI.OnAccountLogin",
			"AccountLoginUI.InputAccount=tester@example.com", "AccountLoginUI.InputPassword=abc123", "AccountLoginUI.OnBtnAccountLoginClick" }, 3000), _example.Output.ToString());

		Assert.Equal(account, PlayerPrefs.GetString("KakaoKey"));
		// The same host serves both runs, so its list holds the visitor's Login and the e-mail
		// sign-in's.
		Assert.Equal(2, _example.Sent().FindAll(p => p == PacketType.Login).Count);
	}

	[Fact]
	public void WrongPasswordIsRefusedAndSendsNoLogin()
	{
		Assert.True(_example.Run(1500, "ClientSocket.IsChangeLoginState=true", "AnnouncementUI.OnCloseButtonClick", "JapanLoginUI.OnAccountLogin",
			"AccountLoginUI.InputAccount=tester@example.com", "AccountLoginUI.InputPassword=wrong1", "AccountLoginUI.OnBtnAccountLoginClick"), _example.Output.ToString());

		Assert.Equal("The e-mail or password is wrong.", Message());
		// The refusal comes before anything is sent.
		Assert.DoesNotContain(PacketType.Login, _example.Sent());
	}
}
