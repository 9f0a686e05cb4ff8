using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Util.C2.Protos;

public sealed class OutputC2 : IMessage<OutputC2>, IBufferMessage
{
    private static readonly MessageParser<OutputC2> _parser = new(() => new OutputC2());
    private UnknownFieldSet? _unknownFields;
    private static readonly FieldCodec<CompilerOutput> _repeated_output_codec = FieldCodec.ForMessage(10u, CompilerOutput.Parser);
    private static readonly FieldCodec<VariableDef> _repeated_variables_codec = FieldCodec.ForMessage(18u, VariableDef.Parser);
    private static readonly FieldCodec<NodeInfo> _repeated_nodes_codec = FieldCodec.ForMessage(26u, NodeInfo.Parser);

    /// <summary>
    /// Field number for the "output" field.
    /// </summary>
    public const int OutputFieldNumber = 1;
    private readonly Google.Protobuf.Collections.RepeatedField<CompilerOutput> output_ = new();
    /// <summary>
    /// Field number for the "variables" field.
    /// </summary>
    public const int VariablesFieldNumber = 2;
    private readonly Google.Protobuf.Collections.RepeatedField<VariableDef> variables_ = new();
    /// <summary>
    /// Field number for the "nodes" field.
    /// </summary>
    public const int NodesFieldNumber = 3;
    private readonly Google.Protobuf.Collections.RepeatedField<NodeInfo> nodes_ = new();
    /// <summary>
    /// Field number for the "config_sha1" field.
    /// </summary>
    public const int ConfigSha1FieldNumber = 4;
    private ByteString configSha1_ = ByteString.Empty;

    /// <summary>
    /// Field number for the "user_secret_magic_20bytes" field.
    /// </summary>
    public const int UserSecretMagic20BytesFieldNumber = 5;
    private ByteString userSecretMagic20Bytes_ = ByteString.Empty;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<OutputC2> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => CompilerResultReflection.Descriptor.MessageTypes[5];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OutputC2() { }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OutputC2(OutputC2 other)
            : this()
    {
        output_ = other.output_.Clone();
        variables_ = other.variables_.Clone();
        nodes_ = other.nodes_.Clone();
        configSha1_ = other.configSha1_;
        userSecretMagic20Bytes_ = other.userSecretMagic20Bytes_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OutputC2 Clone()
    {
        return new OutputC2(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Google.Protobuf.Collections.RepeatedField<CompilerOutput> Output => output_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Google.Protobuf.Collections.RepeatedField<VariableDef> Variables => variables_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Google.Protobuf.Collections.RepeatedField<NodeInfo> Nodes => nodes_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteString ConfigSha1
    {
        get => configSha1_;
        set => configSha1_ = ProtoPreconditions.CheckNotNull(value, nameof(value));
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteString UserSecretMagic20Bytes
    {
        get => userSecretMagic20Bytes_;
        set => userSecretMagic20Bytes_ = ProtoPreconditions.CheckNotNull(value, nameof(value));
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object? other)
    {
        return Equals(other as OutputC2);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(OutputC2? other)
    {
        if (other == null)
        {
            return false;
        }
        if (other == this)
        {
            return true;
        }
        if (!output_.Equals(other.output_)) return false;
        if (!variables_.Equals(other.variables_)) return false;
        if (!nodes_.Equals(other.nodes_)) return false;
        if (ConfigSha1 != other.ConfigSha1) return false;
        if (UserSecretMagic20Bytes != other.UserSecretMagic20Bytes) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        hash ^= output_.GetHashCode();
        hash ^= variables_.GetHashCode();
        hash ^= nodes_.GetHashCode();
        if (ConfigSha1.Length != 0) hash ^= ConfigSha1.GetHashCode();
        if (UserSecretMagic20Bytes.Length != 0) hash ^= UserSecretMagic20Bytes.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        output_.WriteTo(ref output, _repeated_output_codec);
        variables_.WriteTo(ref output, _repeated_variables_codec);
        nodes_.WriteTo(ref output, _repeated_nodes_codec);
        if (ConfigSha1.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteBytes(ConfigSha1);
        }
        if (UserSecretMagic20Bytes.Length != 0)
        {
            output.WriteRawTag(42);
            output.WriteBytes(UserSecretMagic20Bytes);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        size += output_.CalculateSize(_repeated_output_codec);
        size += variables_.CalculateSize(_repeated_variables_codec);
        size += nodes_.CalculateSize(_repeated_nodes_codec);
        if (ConfigSha1.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeBytesSize(ConfigSha1);
        }
        if (UserSecretMagic20Bytes.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeBytesSize(UserSecretMagic20Bytes);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(OutputC2? other)
    {
        if (other == null)
        {
            return;
        }
        output_.Add(other.output_);
        variables_.Add(other.variables_);
        nodes_.Add(other.nodes_);
        if (other.ConfigSha1.Length != 0)
        {
            ConfigSha1 = other.ConfigSha1;
        }
        if (other.UserSecretMagic20Bytes.Length != 0)
        {
            UserSecretMagic20Bytes = other.UserSecretMagic20Bytes;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                    {
                        output_.AddEntriesFrom(ref input, _repeated_output_codec);
                        break;
                    }
                case 18:
                    {
                        variables_.AddEntriesFrom(ref input, _repeated_variables_codec);
                        break;
                    }
                case 26:
                    {
                        nodes_.AddEntriesFrom(ref input, _repeated_nodes_codec);
                        break;
                    }
                case 34:
                    {
                        ConfigSha1 = input.ReadBytes();
                        break;
                    }
                case 42:
                    {
                        UserSecretMagic20Bytes = input.ReadBytes();
                        break;
                    }
            }
        }
    }
}
