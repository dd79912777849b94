using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Example;

/// <summary>
/// A copy of the example's answers whose server list, and arena Join answer, point at free ports on
/// this machine, and a run of the start on it.
/// </summary>
public class ExampleFolder : IDisposable
{
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "example-" + Guid.NewGuid().ToString("N"));
	public readonly StringWriter Output = new StringWriter();
	public GameHost Host;

	public ExampleFolder()
	{
		Directory.CreateDirectory(Folder);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "login")))
			File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));

		Replace("ServerList.xml", "Port=\"40123\"", "Port=\"" + FreePort() + "\"");
		Replace("ServerList.xml", "127.0.0.1:40125", "127.0.0.1:" + FreePort());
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

	public void Replace(string file, string from, string to)
	{
		Write(file, File.ReadAllText(Path.Combine(Folder, file)).Replace(from, to));
	}

	public void Write(string file, string text)
	{
		File.WriteAllText(Path.Combine(Folder, file), text);
	}

	public bool Run(int maxFrames, params string[] actions)
	{
		Host = new GameHost(Folder, Output);
		Host.LoadScene();
		return Host.Run(actions, maxFrames);
	}

	public List<PacketType> Sent()
	{
		return new List<PacketType>(Host.Server.Received);
	}

	public void Dispose()
	{
		if (Host != null)
			Host.Dispose();
		Directory.Delete(Folder, true);
	}
}
