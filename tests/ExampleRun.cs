using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Example;
using UnityEngine;

/// <summary>
/// A run of the example host on a copy of the example's answers, whose game and arena servers listen
/// at free ports on this machine.
/// </summary>
public abstract class ExampleRun : IDisposable
{
	protected readonly string _folder;
	protected readonly StringWriter _output = new StringWriter();
	protected GameHost _host;

	protected ExampleRun()
	{
		_folder = Path.Combine(Path.GetTempPath(), "login-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(_folder);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "login")))
			File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));

		Replace("ServerList.xml", "Port=\"40123\"", "Port=\"" + FreePort() + "\"");
		Replace(PacketType.Pvp_Arena_Battle_Join + ".json", "40124", FreePort().ToString());
	}

	static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	protected void Replace(string file, string from, string to)
	{
		string path = Path.Combine(_folder, file);
		File.WriteAllText(path, File.ReadAllText(path).Replace(from, to));
	}

	public void Dispose()
	{
		if (_host != null)
			_host.Dispose();
		Directory.Delete(_folder, true);
	}

	protected bool Run(int maxFrames, params string[] actions)
	{
		_host = new GameHost(_folder, _output);
		_host.LoadScene();
		return _host.Run(actions, maxFrames);
	}

	protected List<PacketType> Sent()
	{
		return new List<PacketType>(_host.Server.Received);
	}
}
