using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

/// <summary>
/// A packet of the game's protocol: its type and its body, a packet model written as BSON.
/// </summary>
public class CPacket
{
	PacketType _type = PacketType.None;
	byte[] _body;

	public void AddBsonPacket<T>(T body, PacketType type)
	{
		_type = type;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BsonDataWriter writer = new BsonDataWriter(stream))
			{
				JsonSerializer.CreateDefault().Serialize(writer, body);
			}
			_body = stream.ToArray();
		}
	}

	public PacketType Type
	{
		get { return _type; }
	}

	/// <summary>
	/// Writes the packet as it travels: the body's length, the type, the body.
	/// </summary>
	public void Write(Stream stream)
	{
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(_body.Length);
		writer.Write((int)_type);
		writer.Write(_body);
		writer.Flush();
	}

	/// <summary>
	/// Reads the next packet from the stream; null when the stream has ended.
	/// </summary>
	public static CPacket Read(Stream stream)
	{
		BinaryReader reader = new BinaryReader(stream);
		try
		{
			int length = reader.ReadInt32();
			CPacket packet = new CPacket();
			packet._type = (PacketType)reader.ReadInt32();
			packet._body = reader.ReadBytes(length);
			return packet._body.Length == length ? packet : null;
		}
		catch (EndOfStreamException)
		{
			return null;
		}
	}

	public T GetBsonPacket<T>()
	{
		using (BsonDataReader reader = new BsonDataReader(new MemoryStream(_body)))
		{
			return JsonSerializer.CreateDefault().Deserialize<T>(reader);
		}
	}
}
