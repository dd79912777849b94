// Stand-in for the game server (not rebuilt): a plain TCP server on this machine that reads the
// game's packets and answers each with the body its folder holds for the packet's type
// (<folder>/<PacketType>.json, turned into the BSON body), or with nothing where the folder holds none.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

public class GameServer : IDisposable
{
	readonly TcpListener _listener;
	readonly string _folder;

	/// <summary>The types of the packets received, in order.</summary>
	public readonly ConcurrentQueue<PacketType> Received = new ConcurrentQueue<PacketType>();

	public GameServer(string folder, string address, int port)
	{
		_folder = folder;
		_listener = new TcpListener(IPAddress.Parse(address), port);
		_listener.Start();
		Task.Run(AcceptLoop);
	}

	public int Port
	{
		get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
	}

	async Task AcceptLoop()
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = await _listener.AcceptTcpClientAsync();
			}
			catch (Exception)
			{
				return;
			}
			_ = Task.Run(() => Serve(client));
		}
	}

	void Serve(TcpClient client)
	{
		using (client)
		{
			NetworkStream stream = client.GetStream();
			CPacket request;
			while ((request = CPacket.Read(stream)) != null)
			{
				Received.Enqueue(request.Type);
				string file = Path.Combine(_folder, request.Type + ".json");
				if (!File.Exists(file))
					continue;
				CPacket answer = new CPacket();
				answer.AddBsonPacket(JObject.Parse(File.ReadAllText(file)), request.Type);
				answer.Write(stream);
			}
		}
	}

	public void Dispose()
	{
		_listener.Stop();
	}
}
