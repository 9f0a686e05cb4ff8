// Stand-in for MsgPack.Serialization.MessagePackSerializer of MsgPack.Cli (not served): packs and
// unpacks MessagePackObject values only, which is all the code uses it for.
using System.Buffers;
using MessagePack;

namespace MsgPack.Serialization;

public static class MessagePackSerializer
{
    public static MessagePackSerializer<T> Get<T>() => new();

    /// <summary>
    /// Reads the first value of the stream; an empty stream gives Nil.
    /// </summary>
    public static MessagePackObject UnpackMessagePackObject(Stream stream)
    {
        using var buffer = new MemoryStream();
        stream.CopyTo(buffer);
        return Unpacker.Create(buffer.ToArray()).ReadItem() ?? MessagePackObject.Nil;
    }
}

public sealed class MessagePackSerializer<T>
{
    public void Pack(Stream stream, T objectTree)
    {
        var buffer = new ArrayBufferWriter<byte>();
        var writer = new MessagePackWriter(buffer);
        ((MessagePackObject)(object)objectTree!).Pack(ref writer);
        writer.Flush();
        stream.Write(buffer.WrittenSpan);
    }
}
