using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// A connection to a server of the game: packets go out as they are sent; the packets that come in are
/// read on a thread of their own and wait for the main thread to take them.
/// </summary>
public class PacketConnection
{
	TcpClient _client;
	NetworkStream _stream;
	/// <summary>
	/// The reading thread adds packets here and the main thread takes them, so the queue has to be
	/// safe to use from both threads.
	/// </summary>
	readonly ConcurrentQueue<CPacket> _recvPackets = new ConcurrentQueue<CPacket>();
	/// <summary>
	/// Set on the reading thread and read on the main thread; volatile makes each read see the
	/// latest write.
	/// </summary>
	volatile bool _disconnected;

	public bool IsConnected
	{
		get { return _stream != null; }
	}

	/// <summary>Whether the server has closed the connection.</summary>
	public bool IsLost
	{
		get { return _stream != null && _disconnected; }
	}

	/// <summary>Connects, or throws the SocketException of the failure.</summary>
	public void Connect(string address, int port)
	{
		// Ends any earlier connection first. Its reading thread then sees that _stream has
		// changed, drops what it still reads and does not mark the new connection lost.
		Close();
		_client = new TcpClient();
		try
		{
			_client.Connect(address, port);
		}
		catch (SocketException)
		{
			_client.Close();
			throw;
		}
		_stream = _client.GetStream();
		_disconnected = false;
		// The thread gets the client it was started for, not the field, so a later Connect cannot
		// hand it the new client.
		new Thread(RecvLoop) { IsBackground = true }.Start(_client);
	}

	/// <summary>Sends the packet; false if there is no connection to send it on.</summary>
	public bool Send(CPacket packet)
	{
		if (_stream == null)
			return false;

		try
		{
			packet.Write(_stream);
			return true;
		}
		catch (IOException)
		{
			return false;
		}
		catch (ObjectDisposedException)
		{
			return false;
		}
	}

	public bool TryReceive(out CPacket packet)
	{
		return _recvPackets.TryDequeue(out packet);
	}

	// Reads until the server ends the connection, then closes it; what comes after Close is dropped.
	void RecvLoop(object client)
	{
		NetworkStream stream = ((TcpClient)client).GetStream();
		try
		{
			CPacket packet;
			while ((packet = CPacket.Read(stream)) != null)
			{
				if (stream == _stream)
					_recvPackets.Enqueue(packet);
			}
		}
		catch (IOException)
		{
		}
		catch (ObjectDisposedException)
		{
		}
		// Only the current connection is marked lost. A thread ending after a reconnect leaves the
		// new connection's flag alone.
		if (stream == _stream)
		{
			_disconnected = true;
		}
		((TcpClient)client).Close();
	}

	/// <summary>
	/// Ends the connection: what was sent still reaches the server, which then closes it; the packets
	/// not yet taken are dropped.
	/// </summary>
	public void Close()
	{
		NetworkStream stream = _stream;
		_stream = null;
		if (stream != null)
		{
			try
			{
				// Only sending is shut down, so the server still gets everything already sent.
				// Reading goes on until the server closes, and then RecvLoop closes the client.
				_client.Client.Shutdown(SocketShutdown.Send);
			}
			catch (SocketException)
			{
			}
		}
		CPacket dropped;
		while (_recvPackets.TryDequeue(out dropped))
		{
		}
	}
}
