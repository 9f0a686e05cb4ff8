// Stand-in for MsgPack.MessagePackObjectDictionary of MsgPack.Cli (not served): a MessagePack map
// that keeps its keys in the order they were added (or read), which is the order it is packed in.
namespace MsgPack;

public class MessagePackObjectDictionary : OrderedDictionary<MessagePackObject, MessagePackObject>
{
    public MessagePackObjectDictionary() { }

    // A copy of the entries, in their order.
    public MessagePackObjectDictionary(MessagePackObjectDictionary dictionary) : base(dictionary) { }
}
