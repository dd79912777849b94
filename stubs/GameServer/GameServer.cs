// Stand-in for the game server (not rebuilt): a plain TCP server on this machine that reads the
// game's packets and answers each with the body its folder holds for the packet's type
// (<folder>/<PacketType>.json, turned into the BSON body), or with nothing where the folder holds none.
// Packets the game did not ask for: after its answer to a packet, the server also sends each packet
// that <folder>/<PacketType>.push names, one PacketType a line, with the body of <that type>.json.
// It is the arena server too: the first arena Join that it answers with an address opens the arena
// server there, served the same way.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;

public class GameServer : IDisposable
{
	readonly TcpListener _listener;
	TcpListener _arenaListener;
	readonly string _folder;

	/// <summary>The types of the packets received, in order.</summary>
	public readonly ConcurrentQueue<PacketType> Received = new ConcurrentQueue<PacketType>();

	public GameServer(string folder, string address, int port)
	{
		_folder = folder;
		_listener = Listen(address, port);
	}

	TcpListener Listen(string address, int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Parse(address), port);
		listener.Start();
		new Thread(() => AcceptLoop(listener)) { IsBackground = true }.Start();
		return listener;
	}

	// On threads of their own, not the pool's, so that an answer never waits for a pool thread.
	void AcceptLoop(TcpListener listener)
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = listener.AcceptTcpClient();
			}
			catch (Exception)
			{
				return;
			}
			new Thread(() => Serve(client)) { IsBackground = true }.Start();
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
				Send(stream, request.Type);
				string push = Path.Combine(_folder, request.Type + ".push");
				if (File.Exists(push))
					foreach (string line in File.ReadAllLines(push))
						if (line.Trim().Length > 0)
							Send(stream, (PacketType)Enum.Parse(typeof(PacketType), line.Trim()));
			}
		}
	}

	// The folder's body for the type, if it holds one.
	void Send(NetworkStream stream, PacketType type)
	{
		string file = Path.Combine(_folder, type + ".json");
		if (!File.Exists(file))
			return;
		JObject body = JObject.Parse(File.ReadAllText(file));
		if (type == PacketType.Pvp_Arena_Battle_Join && body["pvp_server"] != null)
			OpenArena((string)body["pvp_server"], (int)body["pvp_port"]);
		CPacket packet = new CPacket();
		packet.AddBsonPacket(body, type);
		packet.Write(stream);
	}

	void OpenArena(string address, int port)
	{
		lock (_folder)
		{
			if (_arenaListener == null)
				_arenaListener = Listen(address, port);
		}
	}

	public void Dispose()
	{
		_listener.Stop();
		if (_arenaListener != null)
			_arenaListener.Stop();
	}
}
