// Stand-in for MsgPack.MessagePackObject of MsgPack.Cli (not served): one MessagePack value
// (nil, boolean, integer, float, string, binary, array or map), with the members the code calls.
// Strings keep the bytes they were read with, so a value that is read and packed again gives
// the same bytes (the code hashes packed bytes).
using System.Globalization;
using System.Text;

namespace MsgPack;

public readonly struct MessagePackObject : IEquatable<MessagePackObject>
{
    public static readonly MessagePackObject Nil = default;

    // null (nil), bool, long, ulong (only above long.MaxValue), float, double, RawString (str),
    // byte[] (bin), IList<MessagePackObject> (array) or MessagePackObjectDictionary (map).
    private readonly object? _value;

    private MessagePackObject(object? value) => _value = value;

    public MessagePackObject(MessagePackObjectDictionary dictionary) => _value = dictionary;

    internal static MessagePackObject From(object? value) => new(value switch
    {
        ulong u when u <= long.MaxValue => (long)u,
        _ => value,
    });

    internal static MessagePackObject FromUtf8(byte[] utf8) => new(new RawString(utf8));

    public static implicit operator MessagePackObject(string value) => FromUtf8(Encoding.UTF8.GetBytes(value));
    public static implicit operator MessagePackObject(byte[] value) => new(value);
    public static implicit operator MessagePackObject(int value) => new((long)value);

    public static explicit operator string(MessagePackObject value) => value.AsString();
    public static explicit operator int(MessagePackObject value) => value.AsInt32();
    public static explicit operator long(MessagePackObject value) => value.AsInt64();

    public bool IsNil => _value is null;
    public bool IsList => _value is IList<MessagePackObject>;
    public bool IsDictionary => _value is MessagePackObjectDictionary;

    /// <summary>
    /// True for strings and binaries alike.
    /// </summary>
    public bool IsRaw => _value is RawString or byte[];

    /// <summary>
    /// The .NET type of the value; integers that fit an int report int.
    /// </summary>
    public Type? UnderlyingType => _value switch
    {
        null => null,
        long l => l is >= int.MinValue and <= int.MaxValue ? typeof(int) : typeof(long),
        RawString => typeof(string),
        IList<MessagePackObject> => typeof(IList<MessagePackObject>),
        _ => _value.GetType(),
    };

    public bool? IsTypeOf<T>() => _value is null ? null : UnderlyingType == typeof(T);

    public bool AsBoolean() => _value is bool b ? b : throw InvalidType("Boolean");

    public int AsInt32() => checked((int)AsInt64());

    public uint AsUInt32() => _value switch
    {
        long l => checked((uint)l),
        ulong u => checked((uint)u),
        _ => throw InvalidType("UInt32"),
    };

    public long AsInt64() => _value switch
    {
        long l => l,
        ulong u => checked((long)u),
        _ => throw InvalidType("Int64"),
    };

    /// <summary>
    /// Strings and binaries alike, read as UTF-8.
    /// </summary>
    public string AsString() => Encoding.UTF8.GetString(AsBinary());

    /// <summary>
    /// Binaries and strings alike.
    /// </summary>
    public byte[] AsBinary() => _value switch
    {
        byte[] bytes => bytes,
        RawString s => s.Utf8,
        _ => throw InvalidType("Binary"),
    };

    public IList<MessagePackObject> AsList() => _value as IList<MessagePackObject> ?? throw InvalidType("List");

    public MessagePackObjectDictionary AsDictionary() => _value as MessagePackObjectDictionary ?? throw InvalidType("Dictionary");

    private InvalidOperationException InvalidType(string wanted)
        => new($"The value holds {UnderlyingType?.Name ?? "nil"}, not {wanted}.");

    /// <summary>
    /// Integers compare by value whatever their width or sign; strings and binaries compare by
    /// their bytes; arrays element by element; maps by reference.
    /// </summary>
    public bool Equals(MessagePackObject other) => (_value, other._value) switch
    {
        (null, null) => true,
        (RawString or byte[], RawString or byte[]) => AsBinary().AsSpan().SequenceEqual(other.AsBinary()),
        (IList<MessagePackObject> a, IList<MessagePackObject> b) => a.SequenceEqual(b),
        (MessagePackObjectDictionary a, MessagePackObjectDictionary b) => ReferenceEquals(a, b),
        ({ } a, { } b) => a.Equals(b),
        _ => false,
    };

    public override bool Equals(object? obj) => obj is MessagePackObject other && Equals(other);

    public override int GetHashCode()
    {
        switch (_value)
        {
            case null: return 0;
            case RawString or byte[]:
                var hash = new HashCode();
                hash.AddBytes(AsBinary());
                return hash.ToHashCode();
            case IList<MessagePackObject> list: return list.Count;
            default: return _value.GetHashCode();
        }
    }

    /// <summary>
    /// JSON text of the value. Binaries become strings of hex digits; map keys become strings.
    /// </summary>
    public override string ToString()
    {
        var json = new StringBuilder();
        WriteJson(json);
        return json.ToString();
    }

    private void WriteJson(StringBuilder json)
    {
        switch (_value)
        {
            case null: json.Append("null"); break;
            case bool b: json.Append(b ? "true" : "false"); break;
            case long or ulong: json.Append(Convert.ToString(_value, CultureInfo.InvariantCulture)); break;
            case float f: json.Append(f.ToString("R", CultureInfo.InvariantCulture)); break;
            case double d: json.Append(d.ToString("R", CultureInfo.InvariantCulture)); break;
            case RawString s: WriteJsonString(json, Encoding.UTF8.GetString(s.Utf8)); break;
            case byte[] bytes: WriteJsonString(json, Convert.ToHexStringLower(bytes)); break;
            case IList<MessagePackObject> list:
                json.Append('[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) json.Append(',');
                    list[i].WriteJson(json);
                }
                json.Append(']');
                break;
            case MessagePackObjectDictionary dict:
                json.Append('{');
                bool first = true;
                foreach (var (key, value) in dict)
                {
                    if (!first) json.Append(',');
                    first = false;
                    if (key._value is RawString or byte[]) key.WriteJson(json);
                    else WriteJsonString(json, key.ToString());
                    json.Append(':');
                    value.WriteJson(json);
                }
                json.Append('}');
                break;
        }
    }

    private static void WriteJsonString(StringBuilder json, string text)
    {
        json.Append('"');
        foreach (char c in text)
        {
            switch (c)
            {
                case '"': json.Append("\\\""); break;
                case '\\': json.Append("\\\\"); break;
                case '\n': json.Append("\\n"); break;
                case '\r': json.Append("\\r"); break;
                case '\t': json.Append("\\t"); break;
                default:
                    if (c < ' ') json.Append($"\\u{(int)c:x4}");
                    else json.Append(c);
                    break;
            }
        }
        json.Append('"');
    }

    /// <summary>
    /// Writes the value in the smallest MessagePack form: integers in the narrowest format, strings
    /// as fixstr/str8/str16/str32, binaries as bin8/bin16/bin32, maps in their key order.
    /// </summary>
    internal void Pack(ref MessagePack.MessagePackWriter writer)
    {
        switch (_value)
        {
            case null: writer.WriteNil(); break;
            case bool b: writer.Write(b); break;
            case long l: writer.Write(l); break;
            case ulong u: writer.Write(u); break;
            case float f: writer.Write(f); break;
            case double d: writer.Write(d); break;
            case RawString s: writer.WriteString(s.Utf8); break;
            case byte[] bytes: writer.Write(bytes); break;
            case IList<MessagePackObject> list:
                writer.WriteArrayHeader(list.Count);
                foreach (var item in list) item.Pack(ref writer);
                break;
            case MessagePackObjectDictionary dict:
                writer.WriteMapHeader(dict.Count);
                foreach (var (key, value) in dict)
                {
                    key.Pack(ref writer);
                    value.Pack(ref writer);
                }
                break;
        }
    }

    /// <summary>
    /// A MessagePack str, kept as the bytes it was read or made with.
    /// </summary>
    private sealed class RawString(byte[] utf8)
    {
        public byte[] Utf8 { get; } = utf8;
    }
}
