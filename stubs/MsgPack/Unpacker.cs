// Stand-in for MsgPack.Unpacker of MsgPack.Cli (not served): reads MessagePack values one after
// the other from a byte array, through the served MessagePack package.
using System.Buffers;
using MessagePack;

namespace MsgPack;

public sealed class Unpacker : IDisposable
{
    private readonly ReadOnlyMemory<byte> _data;
    private long _position;

    private Unpacker(ReadOnlyMemory<byte> data) => _data = data;

    public static Unpacker Create(byte[] source) => new(source);

    /// <summary>
    /// The next value, or null when no data is left.
    /// </summary>
    /// <exception cref="InvalidMessagePackStreamException">The data is cut short or malformed.</exception>
    /// <exception cref="UnassignedMessageTypeException">A byte that the format leaves unassigned (0xc1).</exception>
    /// <exception cref="MessageNotSupportedException">An extension type.</exception>
    public MessagePackObject? ReadItem()
    {
        if (_position >= _data.Length) return null;
        var reader = new MessagePackReader(_data[(int)_position..]);
        try
        {
            var item = Read(ref reader);
            _position += reader.Consumed;
            return item;
        }
        catch (Exception ex) when (ex is EndOfStreamException or MessagePackSerializationException)
        {
            throw new InvalidMessagePackStreamException(ex.Message, ex);
        }
    }

    private static MessagePackObject Read(ref MessagePackReader reader)
    {
        switch (reader.NextMessagePackType)
        {
            case MessagePackType.Nil:
                reader.ReadNil();
                return MessagePackObject.Nil;
            case MessagePackType.Boolean:
                return MessagePackObject.From(reader.ReadBoolean());
            case MessagePackType.Integer:
                return reader.NextCode == MessagePackCode.UInt64
                    ? MessagePackObject.From(reader.ReadUInt64())
                    : MessagePackObject.From(reader.ReadInt64());
            case MessagePackType.Float:
                return reader.NextCode == MessagePackCode.Float32
                    ? MessagePackObject.From(reader.ReadSingle())
                    : MessagePackObject.From(reader.ReadDouble());
            case MessagePackType.String:
                return MessagePackObject.FromUtf8(reader.ReadStringSequence()?.ToArray() ?? []);
            case MessagePackType.Binary:
                return MessagePackObject.From(reader.ReadBytes()?.ToArray() ?? []);
            case MessagePackType.Array:
            {
                int count = reader.ReadArrayHeader();
                var list = new List<MessagePackObject>(count);
                for (int i = 0; i < count; i++) list.Add(Read(ref reader));
                return MessagePackObject.From(list);
            }
            case MessagePackType.Map:
            {
                int count = reader.ReadMapHeader();
                var dict = new MessagePackObjectDictionary();
                for (int i = 0; i < count; i++)
                {
                    var key = Read(ref reader);
                    dict[key] = Read(ref reader);
                }
                return new MessagePackObject(dict);
            }
            case MessagePackType.Extension:
                throw new MessageNotSupportedException($"Extension type at 0x{reader.NextCode:x2} is not supported.");
            default:
                throw new UnassignedMessageTypeException($"Byte 0x{reader.NextCode:x2} is not a MessagePack type.");
        }
    }

    public void Dispose()
    {
    }
}

public class InvalidMessagePackStreamException(string message, Exception inner) : Exception(message, inner);

public class UnassignedMessageTypeException(string message) : Exception(message);

public class MessageNotSupportedException(string message) : Exception(message);
