using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Util.C2.Protos;

public sealed class VariableDef : IMessage<VariableDef>, IBufferMessage
{
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static class Types
    {
        public enum CPU
        {
            [OriginalName("CPU_NONE")] None = 0,
            [OriginalName("CPU1")] _1 = 1,
            [OriginalName("CPU2")] _2 = 2
        }

        public enum DataType
        {
            [OriginalName("NO_TYPE")] NoType = 0,
            [OriginalName("BOOL")]    Bool = 1,
            [OriginalName("U8")]      U8 = 2,
            [OriginalName("I8")]      I8 = 3,
            [OriginalName("U16")]     U16 = 4,
            [OriginalName("I16")]     I16 = 5,
            [OriginalName("U32")]     U32 = 6,
            [OriginalName("I32")]     I32 = 7,
        }

        public enum STORAGE
        {
            [OriginalName("STORAGE_NONE")] None = 0,
            [OriginalName("MEM_MAP1")]     MemMap1 = 1,
            [OriginalName("CPU1TO2")]      Cpu1To2 = 2,
            [OriginalName("CPU2TO1")]      Cpu2To1 = 3,
            [OriginalName("GLB_MEM")]      GlbMem = 4,
            [OriginalName("EMUL")]         Emul = 5,
        }
    }
    private static readonly MessageParser<VariableDef> _parser =
        new(() => new VariableDef());
    
    private UnknownFieldSet? _unknownFields;
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)] public static MessageParser<VariableDef> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)] public static MessageDescriptor Descriptor => CompilerResultReflection.Descriptor.MessageTypes[4];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)] MessageDescriptor IMessage.Descriptor => Descriptor;
    
    public const int NameFieldNumber = 1;
    private string name_ = "";
    
    public const int DataTypFieldNumber = 2;
    private Types.DataType dataTyp_ = Types.DataType.NoType;

    public const int BitSizeFieldNumber = 3;
    private int bitSize_;

    public const int CpuFieldNumber = 4;
    private Types.CPU cpu_ = Types.CPU.None;

    public const int NodeIdxFieldNumber = 5;
    private int nodeIdx_;

    public const int StorageFieldNumber = 6;
    private Types.STORAGE storage_ = Types.STORAGE.None;

    public const int BitIdxFieldNumber = 7;
    private int bitIdx_;

    [DebuggerNonUserCode] [GeneratedCode("protoc", null)]
    public VariableDef()
    {
    }

    [DebuggerNonUserCode] [GeneratedCode("protoc", null)]
    public VariableDef(VariableDef other) : this()
    {
        name_           = other.name_;
        dataTyp_        = other.dataTyp_;
        bitSize_        = other.bitSize_;
        cpu_            = other.cpu_;
        nodeIdx_        = other.nodeIdx_;
        storage_        = other.storage_;
        bitIdx_         = other.bitIdx_;
        _unknownFields  = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode] [GeneratedCode("protoc", null)]
    public VariableDef Clone()
    {
        return new VariableDef(this);
    }
    
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Name
    {
        get => name_;
        set => name_ = ProtoPreconditions.CheckNotNull(value, nameof(value));
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Types.DataType DataTyp
    {
        get => dataTyp_;
        set => dataTyp_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int BitSize
    {
        get => bitSize_;
        set => bitSize_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Types.CPU Cpu
    {
        get => cpu_;
        set => cpu_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int NodeIdx
    {
        get => nodeIdx_;
        set => nodeIdx_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Types.STORAGE Storage
    {
        get => storage_;
        set => storage_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int BitIdx
    {
        get => bitIdx_;
        set => bitIdx_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object? other)
    {
        return Equals(other as VariableDef);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(VariableDef? other)
    {
        if (other == null)
        {
            return false;
        }

        if (other == this)
        {
            return true;
        }

        if (Name != other.Name) return false;
        if (DataTyp != other.DataTyp) return false;
        if (BitSize != other.BitSize) return false;
        if (Cpu != other.Cpu) return false;
        if (NodeIdx != other.NodeIdx) return false;
        if (Storage != other.Storage) return false;
        if (BitIdx != other.BitIdx) return false;
        
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (DataTyp != Types.DataType.NoType) hash ^= DataTyp.GetHashCode();
        if (BitSize != 0) hash ^= BitSize.GetHashCode();
        if (Cpu != Types.CPU.None) hash ^= Cpu.GetHashCode();
        if (NodeIdx != 0) hash ^= NodeIdx.GetHashCode();
        if (Storage != Types.STORAGE.None) hash ^= Storage.GetHashCode();
        if (BitIdx != 0) hash ^= BitIdx.GetHashCode();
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
        if (Name.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Name);
        }
        if (DataTyp != Types.DataType.NoType)
        {
            output.WriteRawTag(16);
            output.WriteEnum((int)DataTyp);
        }
        if (BitSize != 0)
        {
            output.WriteRawTag(24);
            output.WriteInt32(BitSize);
        }
        if (Cpu != Types.CPU.None)
        {
            output.WriteRawTag(32);
            output.WriteEnum((int)Cpu);
        }
        if (NodeIdx != 0)
        {
            output.WriteRawTag(40);
            output.WriteInt32(NodeIdx);
        }
        if (Storage != Types.STORAGE.None)
        {
            output.WriteRawTag(48);
            output.WriteEnum((int)Storage);
        }
        if (BitIdx != 0)
        {
            output.WriteRawTag(56);
            output.WriteInt32(BitIdx);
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
        if (Name.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(Name);
        }
        if (DataTyp != Types.DataType.NoType)
        {
            size += 1 + CodedOutputStream.ComputeEnumSize((int)DataTyp);
        }
        if (BitSize != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(BitSize);
        }
        if (Cpu != Types.CPU.None)
        {
            size += 1 + CodedOutputStream.ComputeEnumSize((int)Cpu);
        }
        if (NodeIdx != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(NodeIdx);
        }
        if (Storage != Types.STORAGE.None)
        {
            size += 1 + CodedOutputStream.ComputeEnumSize((int)Storage);
        }
        if (BitIdx != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(BitIdx);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(VariableDef? other)
    {
        if (other == null)
        {
            return;
        }
        if (other.Name.Length != 0)
        {
            Name = other.Name;
        }
        if (other.DataTyp != Types.DataType.NoType)
        {
            DataTyp = other.DataTyp;
        }
        if (other.BitSize != 0)
        {
            BitSize = other.BitSize;
        }
        if (other.Cpu != Types.CPU.None)
        {
            Cpu = other.Cpu;
        }
        if (other.NodeIdx != 0)
        {
            NodeIdx = other.NodeIdx;
        }
        if (other.Storage != Types.STORAGE.None)
        {
            Storage = other.Storage;
        }
        if (other.BitIdx != 0) {
            BitIdx = other.BitIdx;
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
                case 10: {
                    Name = input.ReadString();
                    break;
                }
                case 16: {
                    DataTyp = (Types.DataType)input.ReadEnum();
                    break;
                }
                case 24: {
                    BitSize = input.ReadInt32();
                    break;
                }
                case 32: {
                    Cpu = (Types.CPU)input.ReadEnum();
                    break;
                }
                case 40: {
                    NodeIdx = input.ReadInt32();
                    break;
                }
                case 48: {
                    Storage = (Types.STORAGE)input.ReadEnum();
                    break;
                }
                case 56: {
                    BitIdx = input.ReadInt32();
                    break;
                }
            }
        }
    }
}
