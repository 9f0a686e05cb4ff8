/*
 * Holds one described member and moves it to and from the protobuf wire format. A member is a
 * typed, named variable with a bit address and sizes, array dimensions, a compound name, function
 * arguments, a pointer or return type, a value, documentation, a unit and a scale. Writing goes
 * from WriteTo into InternalWriteTo, which emits only fields that differ from their defaults, and
 * CalculateSize must count exactly those bytes. Reading goes from MergeFrom(CodedInputStream) into
 * InternalMergeFrom, which dispatches on tags and keeps unrecognised fields in _unknownFields so
 * they are written back out. The type nests itself through FuncArgs and PtrOrFuncRet, so copying,
 * equality, hashing and merging all recurse.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.Dsg {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class MemberDef : pb::IMessage<MemberDef>
    , pb::IBufferMessage
{
    /// <summary>
    /// A single shared parser whose factory creates an empty MemberDef; the func_args codec uses it
    /// to build each nested argument.
    /// </summary>
    private static readonly pb::MessageParser<MemberDef> _parser = new pb::MessageParser<MemberDef>(() => new MemberDef());
    /// <summary>
    /// Null until a tag this type does not recognise is read or merged in; writing, sizing,
    /// equality and hashing all check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Callers parse through Parser, and each parse starts from a fresh instance made by the
    /// factory above.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<MemberDef> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 picks the first message type in the file descriptor built by PgDsgReflection, so
      // this stays correct only while MemberDef is the first message listed there. Reading it also
      // forces PgDsgReflection's static constructor to run.
      get { return global::Protos.Dsg.PgDsgReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MemberDef() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MemberDef(MemberDef other) : this() {
      // Strings, numbers and the enum are assigned directly because they are immutable values. The
      // two repeated fields and the nested message are cloned, so the copy can change without
      // touching the source.
      dataTyp_ = other.dataTyp_;
      varName_ = other.varName_;
      bitAddr_ = other.bitAddr_;
      bitUnitSize_ = other.bitUnitSize_;
      bitTotalSize_ = other.bitTotalSize_;
      array_ = other.array_.Clone();
      compound_ = other.compound_;
      funcArgs_ = other.funcArgs_.Clone();
      ptrOrFuncRet_ = other.ptrOrFuncRet_ != null ? other.ptrOrFuncRet_.Clone() : null;
      value_ = other.value_;
      doc_ = other.doc_;
      unit_ = other.unit_;
      scale_ = other.scale_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MemberDef Clone() {
      // Goes through the copy constructor, so later edits to the copy's lists or nested member do
      // not reach this instance.
      return new MemberDef(this);
    }

    /// <summary>Field number for the "data_type" field.</summary>
    public const int DataTypFieldNumber = 1;
    /// <summary>
    /// NoType is the default. As with the other scalars, a field holding its default is left off
    /// the wire and skipped when merging and hashing.
    /// </summary>
    private DataType dataTyp_ = DataType.NoType;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DataType DataTyp {
      get { return dataTyp_; }
      set {
        dataTyp_ = value;
      }
    }

    /// <summary>Field number for the "var_name" field.</summary>
    public const int VarNameFieldNumber = 2;
    private string varName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string VarName {
      get { return varName_; }
      set {
        // CheckNotNull throws on null, so the string fields are never null and the Length checks
        // elsewhere need no null guard.
        varName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "bit_addr" field.</summary>
    public const int BitAddrFieldNumber = 3;
    private int bitAddr_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int BitAddr {
      get { return bitAddr_; }
      set {
        bitAddr_ = value;
      }
    }

    /// <summary>Field number for the "bit_unit_size" field.</summary>
    public const int BitUnitSizeFieldNumber = 4;
    private int bitUnitSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int BitUnitSize {
      get { return bitUnitSize_; }
      set {
        bitUnitSize_ = value;
      }
    }

    /// <summary>Field number for the "bit_total_size" field.</summary>
    public const int BitTotalSizeFieldNumber = 5;
    private int bitTotalSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int BitTotalSize {
      get { return bitTotalSize_; }
      set {
        bitTotalSize_ = value;
      }
    }

    /// <summary>Field number for the "array" field.</summary>
    public const int ArrayFieldNumber = 6;
    /// <summary>
    /// 50 is the tag for field 6 with wire type 2 (6 &lt;&lt; 3 | 2), so the codec writes the array
    /// as one packed, length-prefixed run of varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_array_codec
        = pb::FieldCodec.ForInt32(50);
    private readonly pbc::RepeatedField<int> array_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<int> Array {
      get { return array_; }
    }

    /// <summary>Field number for the "compound" field.</summary>
    public const int CompoundFieldNumber = 7;
    private string compound_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Compound {
      get { return compound_; }
      set {
        compound_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "func_args" field.</summary>
    public const int FuncArgsFieldNumber = 8;
    /// <summary>
    /// 66 is field 8 with wire type 2 (8 &lt;&lt; 3 | 2). Each argument is written as its own
    /// length-prefixed nested message and read back with the shared parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protos.Dsg.MemberDef> _repeated_funcArgs_codec
        = pb::FieldCodec.ForMessage(66, global::Protos.Dsg.MemberDef.Parser);
    private readonly pbc::RepeatedField<global::Protos.Dsg.MemberDef> funcArgs_ = new pbc::RepeatedField<global::Protos.Dsg.MemberDef>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Protos.Dsg.MemberDef> FuncArgs {
      get { return funcArgs_; }
    }

    /// <summary>Field number for the "ptr_or_func_ret" field.</summary>
    public const int PtrOrFuncRetFieldNumber = 9;
    /// <summary>
    /// Null means absent. Unlike the scalars it has no default value, so presence is tested by null
    /// rather than by comparison.
    /// </summary>
    private global::Protos.Dsg.MemberDef ptrOrFuncRet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.Dsg.MemberDef PtrOrFuncRet {
      get { return ptrOrFuncRet_; }
      set {
        ptrOrFuncRet_ = value;
      }
    }

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 10;
    private int value_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    /// <summary>Field number for the "doc" field.</summary>
    public const int DocFieldNumber = 11;
    private string doc_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Doc {
      get { return doc_; }
      set {
        doc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "unit" field.</summary>
    public const int UnitFieldNumber = 12;
    private string unit_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Unit {
      get { return unit_; }
      set {
        unit_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "scale" field.</summary>
    public const int ScaleFieldNumber = 13;
    private double scale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double Scale {
      get { return scale_; }
      set {
        scale_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns any argument that is not a MemberDef into null, which the typed Equals
      // rejects.
      return Equals(other as MemberDef);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(MemberDef other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DataTyp != other.DataTyp) return false;
      if (VarName != other.VarName) return false;
      if (BitAddr != other.BitAddr) return false;
      if (BitUnitSize != other.BitUnitSize) return false;
      if (BitTotalSize != other.BitTotalSize) return false;
      // The repeated fields compare element by element in order, and the nested message compares
      // by its own Equals, so equality recurses through the whole tree of members.
      if(!array_.Equals(other.array_)) return false;
      if (Compound != other.Compound) return false;
      if(!funcArgs_.Equals(other.funcArgs_)) return false;
      if (!object.Equals(PtrOrFuncRet, other.PtrOrFuncRet)) return false;
      if (Value != other.Value) return false;
      if (Doc != other.Doc) return false;
      if (Unit != other.Unit) return false;
      // Scale is compared by its bit pattern rather than with ==, so two NaN values with identical
      // bits count as equal.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Scale, other.Scale)) return false;
      // Unknown fields take part too, so two members that differ only in unrecognised data are not
      // equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starting at 1 and XOR-ing in each field keeps the hash consistent with Equals. Two members
      // that are equal field by field produce the same hash, and scalars at their defaults leave
      // it unchanged.
      int hash = 1;
      if (DataTyp != DataType.NoType) hash ^= DataTyp.GetHashCode();
      if (VarName.Length != 0) hash ^= VarName.GetHashCode();
      if (BitAddr != 0) hash ^= BitAddr.GetHashCode();
      if (BitUnitSize != 0) hash ^= BitUnitSize.GetHashCode();
      if (BitTotalSize != 0) hash ^= BitTotalSize.GetHashCode();
      hash ^= array_.GetHashCode();
      if (Compound.Length != 0) hash ^= Compound.GetHashCode();
      hash ^= funcArgs_.GetHashCode();
      if (ptrOrFuncRet_ != null) hash ^= PtrOrFuncRet.GetHashCode();
      if (Value != 0) hash ^= Value.GetHashCode();
      if (Doc.Length != 0) hash ^= Doc.GetHashCode();
      if (Unit.Length != 0) hash ^= Unit.GetHashCode();
      if (Scale != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Scale);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for debugging output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes back into InternalWriteTo below, which does the actual encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits plus the wire type. For example, 8 is
      // field 1 as a varint (1 << 3 | 0) and 18 is field 2 length-delimited (2 << 3 | 2). Fields
      // are written in field-number order and only when not at their default.
      if (DataTyp != global::Protos.Dsg.DataType.NoType) {
        output.WriteRawTag(8);
        output.WriteEnum((int) DataTyp);
      }
      if (VarName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(VarName);
      }
      if (BitAddr != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(BitAddr);
      }
      if (BitUnitSize != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(BitUnitSize);
      }
      if (BitTotalSize != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(BitTotalSize);
      }
      // Writes nothing when the list is empty; otherwise it emits tag 50, the byte length and the
      // packed values.
      array_.WriteTo(ref output, _repeated_array_codec);
      if (Compound.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Compound);
      }
      funcArgs_.WriteTo(ref output, _repeated_funcArgs_codec);
      // Tag 74 (9 << 3 | 2) is followed by the child's length and bytes, recursing into the
      // child's own writer.
      if (ptrOrFuncRet_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(PtrOrFuncRet);
      }
      if (Value != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Value);
      }
      if (Doc.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(Doc);
      }
      if (Unit.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(Unit);
      }
      if (Scale != 0D) {
        // Tag 105 is field 13 with wire type 1, a fixed eight-byte value.
        output.WriteRawTag(105);
        output.WriteDouble(Scale);
      }
      // Unknown fields go last, after all known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte, because this size becomes the length prefix when
      // the message is nested. Each "1 +" is the one-byte tag, which is enough because every tag
      // here is below 128.
      int size = 0;
      if (DataTyp != global::Protos.Dsg.DataType.NoType) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DataTyp);
      }
      if (VarName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(VarName);
      }
      if (BitAddr != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BitAddr);
      }
      if (BitUnitSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BitUnitSize);
      }
      if (BitTotalSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BitTotalSize);
      }
      // Zero for an empty list; otherwise it covers the tag, the length prefix and the varint
      // sizes of all values.
      size += array_.CalculateSize(_repeated_array_codec);
      if (Compound.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Compound);
      }
      // Adds, for each argument, one tag byte plus its length prefix and nested size.
      size += funcArgs_.CalculateSize(_repeated_funcArgs_codec);
      if (ptrOrFuncRet_ != null) {
        // ComputeMessageSize counts the child's length prefix plus its own CalculateSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PtrOrFuncRet);
      }
      if (Value != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Value);
      }
      if (Doc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Doc);
      }
      if (Unit.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Unit);
      }
      if (Scale != 0D) {
        // One tag byte plus eight bytes for the fixed-width double.
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(MemberDef other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Scalars are overwritten only when the source holds a non-default value, so merging can
      // never reset a field to zero or empty. For example, merging a source with BitAddr 0 into
      // one with BitAddr 16 keeps 16.
      if (other.DataTyp != global::Protos.Dsg.DataType.NoType) {
        DataTyp = other.DataTyp;
      }
      if (other.VarName.Length != 0) {
        VarName = other.VarName;
      }
      if (other.BitAddr != 0) {
        BitAddr = other.BitAddr;
      }
      if (other.BitUnitSize != 0) {
        BitUnitSize = other.BitUnitSize;
      }
      if (other.BitTotalSize != 0) {
        BitTotalSize = other.BitTotalSize;
      }
      // Repeated fields append rather than replace: merging a source Array of [2, 3] into [4]
      // gives [4, 2, 3].
      array_.Add(other.array_);
      if (other.Compound.Length != 0) {
        Compound = other.Compound;
      }
      funcArgs_.Add(other.funcArgs_);
      // The nested message is merged field by field into any existing one, which is first created
      // empty when absent, rather than being replaced.
      if (other.ptrOrFuncRet_ != null) {
        if (ptrOrFuncRet_ == null) {
          PtrOrFuncRet = new global::Protos.Dsg.MemberDef();
        }
        PtrOrFuncRet.MergeFrom(other.PtrOrFuncRet);
      }
      if (other.Value != 0) {
        Value = other.Value;
      }
      if (other.Doc.Length != 0) {
        Doc = other.Doc;
      }
      if (other.Unit.Length != 0) {
        Unit = other.Unit;
      }
      if (other.Scale != 0D) {
        Scale = other.Scale;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom below. Because it merges, reading into a
      // non-empty instance keeps any values the input does not set.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field number seen more
      // than once overwrites scalars and appends to repeated fields, matching MergeFrom.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed here goes to _unknownFields, including a known field number
          // arriving with a different wire type, such as field 1 as tag 10.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The enum is cast from its raw integer without a range check, so numbers outside
            // DataType's named values are kept as they are.
            DataTyp = (global::Protos.Dsg.DataType) input.ReadEnum();
            break;
          }
          case 18: {
            VarName = input.ReadString();
            break;
          }
          case 24: {
            BitAddr = input.ReadInt32();
            break;
          }
          case 32: {
            BitUnitSize = input.ReadInt32();
            break;
          }
          case 40: {
            BitTotalSize = input.ReadInt32();
            break;
          }
          // Both encodings of field 6 are accepted: 50 for a packed run (wire type 2) and 48 for a
          // single unpacked varint (wire type 0). The codec reads either form.
          case 50:
          case 48: {
            array_.AddEntriesFrom(ref input, _repeated_array_codec);
            break;
          }
          case 58: {
            Compound = input.ReadString();
            break;
          }
          case 66: {
            funcArgs_.AddEntriesFrom(ref input, _repeated_funcArgs_codec);
            break;
          }
          case 74: {
            // A repeated occurrence of field 9 merges into the existing child instead of replacing
            // it, the same as MergeFrom does.
            if (ptrOrFuncRet_ == null) {
              PtrOrFuncRet = new global::Protos.Dsg.MemberDef();
            }
            input.ReadMessage(PtrOrFuncRet);
            break;
          }
          case 80: {
            Value = input.ReadInt32();
            break;
          }
          case 90: {
            Doc = input.ReadString();
            break;
          }
          case 98: {
            Unit = input.ReadString();
            break;
          }
          case 105: {
            Scale = input.ReadDouble();
            break;
          }
        }
      }
    }
}
#endregion

}

#endregion Designer generated code
