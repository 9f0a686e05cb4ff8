/*
 * Defines three protobuf messages for a schema of structure, union, command and constant
 * definitions. Compound holds one struct or union definition with its member list, packing flag
 * and bit size and alignment; CynotoCmd holds a command id, two flags, a name and optional request
 * and answer bodies that are themselves Compound messages; Const holds a named 64-bit integer.
 * Each class writes only fields that differ from their default, and CalculateSize checks the same
 * conditions so it matches what InternalWriteTo emits. Parsing dispatches on wire tags and keeps
 * unrecognised fields so they are written back out. Merging copies non-default scalars, appends
 * repeated members and merges nested bodies in place, so CynotoCmd follows Compound's own merge
 * rules.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ELROLIA.Common.Protos.PgDsg {

#region Messages
/// <summary>
/// 表达结构和联合定义。 结构定义时，可被其它结构或命令引用。
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed partial class Compound : pb::IMessage<Compound>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser whose factory builds an empty Compound for each parse, so callers can parse
    /// bytes through Parser without creating an instance first.
    /// </summary>
    private static readonly pb::MessageParser<Compound> _parser = new pb::MessageParser<Compound>(() => new Compound());
    /// <summary>
    /// Holds fields whose tags this class does not recognise; it stays null until parsing or
    /// merging meets one, and every null check below treats null as no unknown fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Compound> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is Compound's position in the reflection file's message list; reordering messages
      // there without updating this index would hand out the wrong descriptor.
      get { return global::ELROLIA.Common.Protos.PgDsg.PgDsgReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Compound() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Compound(Compound other) : this() {
      // Scalars and the immutable string are copied by assignment; only the member list and
      // unknown fields need their own copies so that edits to the clone do not reach the source.
      dataTyp_ = other.dataTyp_;
      name_ = other.name_;
      // Cloning gives the copy its own list, so adding or removing members on one Compound leaves
      // the other's list unchanged.
      members_ = other.members_.Clone();
      packed_ = other.packed_;
      bitSize_ = other.bitSize_;
      bitAlign_ = other.bitAlign_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Compound Clone() {
      return new Compound(this);
    }

    /// <summary>
    /// Field numbers fix the wire tags: each tag is the field number shifted left three bits plus
    /// the wire type, so field 1 as a varint gives tag 8 and field 3 as length-delimited gives 26.
    /// </summary>
    public const int DataTypFieldNumber = 1;
    /// <summary>
    /// Defaults to DataType.NoType, the enum's zero value, which the write, size, hash and merge
    /// code all treat as unset.
    /// </summary>
    private global::ELROLIA.Common.Protos.PgDsg.DataType dataTyp_;
    /// <summary>
    /// 区分 STRUCT 或 UNION
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ELROLIA.Common.Protos.PgDsg.DataType DataTyp {
      get { return dataTyp_; }
      set {
        dataTyp_ = value;
      }
    }

    public const int NameFieldNumber = 2;
    /// <summary>
    /// Starts as an empty string rather than null, so the Name.Length checks elsewhere never need a
    /// null test.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // A null value is rejected with an exception, which keeps the never-null rule that the
        // Length checks depend on.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int MembersFieldNumber = 3;

    /// <summary>
    /// Codec for field 3 with tag 26 (3 &lt;&lt; 3 | 2); writing, sizing and parsing Members all go
    /// through it, so they agree on framing.
    /// </summary>
    private static readonly pb::FieldCodec<global::ELROLIA.Common.Protos.PgDsg.MemberDef> _repeated_members_codec
        = pb::FieldCodec.ForMessage(26, global::ELROLIA.Common.Protos.PgDsg.MemberDef.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers can change the list's contents but
    /// cannot swap it for another list or null.
    /// </summary>
    private readonly pbc::RepeatedField<global::ELROLIA.Common.Protos.PgDsg.MemberDef> members_ = new pbc::RepeatedField<global::ELROLIA.Common.Protos.PgDsg.MemberDef>();
    /// <summary>
    /// 成员定义
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::ELROLIA.Common.Protos.PgDsg.MemberDef> Members {
      get { return members_; }
    }

    public const int PackedFieldNumber = 4;
    /// <summary>
    /// Defaults to false, which the write, size and merge code treat as unset.
    /// </summary>
    private bool packed_;
    /// <summary>
    /// 是否紧凑(PACKED); 这仅针对匿名的内部结构 *或* 顶级 （TYP）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Packed {
      get { return packed_; }
      set {
        packed_ = value;
      }
    }

    public const int BitSizeFieldNumber = 5;
    /// <summary>
    /// The setter does no range check; negative values are accepted and, as int32 varints, cost ten
    /// bytes on the wire.
    /// </summary>
    private int bitSize_;
    /// <summary>
    /// 联合体大小； 整个 TYP 的占位
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int BitSize {
      get { return bitSize_; }
      set {
        bitSize_ = value;
      }
    }

    public const int BitAlignFieldNumber = 6;
    private int bitAlign_;
    /// <summary>
    /// 联合体对齐单位； 整个 TYP 对齐。
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int BitAlign {
      get { return bitAlign_; }
      set {
        bitAlign_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The 'as' cast yields null for any other type, and the typed overload turns that null into
      // false.
      return Equals(other as Compound);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Compound other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one by one in field-number order and the first mismatch returns false;
      // Name uses ordinal string equality.
      if (DataTyp != other.DataTyp) return false;
      if (Name != other.Name) return false;
      // Member lists are equal only when they have the same count and equal elements in the same
      // order.
      if(!members_.Equals(other.members_)) return false;
      if (Packed != other.Packed) return false;
      if (BitSize != other.BitSize) return false;
      if (BitAlign != other.BitAlign) return false;
      // Unknown fields count too, so two messages with equal known fields but different
      // unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Default-valued fields are skipped and add nothing to the XOR, which keeps the hash
      // consistent with Equals for messages that differ only in how a default was set.
      int hash = 1;
      if (DataTyp != global::ELROLIA.Common.Protos.PgDsg.DataType.NoType) hash ^= DataTyp.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      // The member list is always folded in, even when it is empty.
      hash ^= members_.GetHashCode();
      if (Packed != false) hash ^= Packed.GetHashCode();
      if (BitSize != 0) hash ^= BitSize.GetHashCode();
      if (BitAlign != 0) hash ^= BitAlign.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON text for logs and for the debugger display attribute above, not a format
      // meant to be parsed back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the buffer-based InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // DataType.NoType is the default value here. A Compound whose DataTyp is NoType is never
      // written to the wire and reads back with the same value only because that value is the
      // default.
      if (DataTyp != global::ELROLIA.Common.Protos.PgDsg.DataType.NoType) {
        // Tag 8 is field 1 as a varint; the enum is written as its int value.
        output.WriteRawTag(8);
        output.WriteEnum((int) DataTyp);
      }
      // An empty Name is skipped, so it costs no bytes and reads back as the empty default.
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      // Each member is written as its own tag-26 record in list order; an empty list writes
      // nothing.
      members_.WriteTo(ref output, _repeated_members_codec);
      // Only true is written; false is the default and reads back unchanged.
      if (Packed != false) {
        output.WriteRawTag(32);
        output.WriteBool(Packed);
      }
      if (BitSize != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(BitSize);
      }
      if (BitAlign != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(BitAlign);
      }
      // Unrecognised fields kept from parsing are written after the known ones, so they survive a
      // parse-and-write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo condition for condition; if one changes without the other, the
      // length prefix an enclosing message writes would not match the bytes that follow.
      int size = 0;
      if (DataTyp != global::ELROLIA.Common.Protos.PgDsg.DataType.NoType) {
        // Every field number here is at most 15, so each tag fits in one byte, hence the leading
        // 1.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DataTyp);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      size += members_.CalculateSize(_repeated_members_codec);
      if (Packed != false) {
        // One tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (BitSize != 0) {
        // Example: BitSize 64 fits one varint byte, giving 1 + 1 = 2; BitSize 300 needs two varint
        // bytes, giving 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BitSize);
      }
      if (BitAlign != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BitAlign);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Compound other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Scalars are overwritten only when the source holds a non-default value, so merging cannot
      // reset a field: with BitSize 32 here and 0 in other, BitSize stays 32.
      if (other.DataTyp != global::ELROLIA.Common.Protos.PgDsg.DataType.NoType) {
        DataTyp = other.DataTyp;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // Members are appended, not replaced: merging a Compound with two members into one with
      // three leaves five.
      members_.Add(other.members_);
      if (other.Packed != false) {
        Packed = other.Packed;
      }
      if (other.BitSize != 0) {
        BitSize = other.BitSize;
      }
      if (other.BitAlign != 0) {
        BitAlign = other.BitAlign;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses through the buffer-based InternalMergeFrom, so the fields read add to or overwrite
      // what this instance already holds.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0)
      {
        switch(tag) {
          default:
            // Any tag not listed below is stored as an unknown field instead of failing the parse;
            // this includes a known field number arriving with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The number read is cast without checking that DataType defines it, so an
            // unrecognised value is kept as a raw enum number.
            DataTyp = (global::ELROLIA.Common.Protos.PgDsg.DataType) input.ReadEnum();
            break;
          }
          case 18: {
            // If a field appears more than once in the input, the last value read wins.
            Name = input.ReadString();
            break;
          }
          case 26: {
            // Each tag-26 record adds one MemberDef to the end of the list, so members from
            // separate occurrences accumulate.
            members_.AddEntriesFrom(ref input, _repeated_members_codec);
            break;
          }
          case 32: {
            Packed = input.ReadBool();
            break;
          }
          case 40: {
            BitSize = input.ReadInt32();
            break;
          }
          case 48: {
            BitAlign = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 表达一个命令；
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CynotoCmd : pb::IMessage<CynotoCmd>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser; its factory creates an empty CynotoCmd whose Req and Ans start as null.
    /// </summary>
    private static readonly pb::MessageParser<CynotoCmd> _parser = new pb::MessageParser<CynotoCmd>(() => new CynotoCmd());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CynotoCmd> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 ties CynotoCmd to the third message type in the file descriptor.
      get { return global::ELROLIA.Common.Protos.PgDsg.PgDsgReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CynotoCmd() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CynotoCmd(CynotoCmd other) : this() {
      cmdId_ = other.cmdId_;
      reqExtended_ = other.reqExtended_;
      ansExtended_ = other.ansExtended_;
      name_ = other.name_;
      // Req and Ans are cloned when present, so the copy owns its own Compound bodies; a null body
      // stays null.
      req_ = other.req_ != null ? other.req_.Clone() : null;
      ans_ = other.ans_ != null ? other.ans_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CynotoCmd Clone() {
      return new CynotoCmd(this);
    }

    public const int CmdIdFieldNumber = 1;
    private int cmdId_;
    /// <summary>
    /// 命令编码
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CmdId {
      get { return cmdId_; }
      set {
        cmdId_ = value;
      }
    }

    public const int ReqExtendedFieldNumber = 2;
    private bool reqExtended_;
    /// <summary>
    /// 是否扩展命令
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ReqExtended {
      get { return reqExtended_; }
      set {
        reqExtended_ = value;
      }
    }

    public const int AnsExtendedFieldNumber = 3;
    private bool ansExtended_;
    /// <summary>
    /// 是否扩展应答
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool AnsExtended {
      get { return ansExtended_; }
      set {
        ansExtended_ = value;
      }
    }

    public const int NameFieldNumber = 4;
    private string name_ = "";
    /// <summary>
    /// 命令名称
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ReqFieldNumber = 5;
    /// <summary>
    /// Null means no request body; for the two bodies, presence is tracked by null rather than by a
    /// default value.
    /// </summary>
    private global::ELROLIA.Common.Protos.PgDsg.Compound req_;
    /// <summary>
    /// 请求体（必须是一个 packed structure）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ELROLIA.Common.Protos.PgDsg.Compound Req {
      get { return req_; }
      set {
        // Stores the given reference as is, so one Compound object can be shared by several
        // commands.
        req_ = value;
      }
    }

    public const int AnsFieldNumber = 6;
    private global::ELROLIA.Common.Protos.PgDsg.Compound ans_;
    /// <summary>
    /// 应答体（必须是一个 packed structure）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ELROLIA.Common.Protos.PgDsg.Compound Ans {
      get { return ans_; }
      set {
        ans_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CynotoCmd);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CynotoCmd other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CmdId != other.CmdId) return false;
      if (ReqExtended != other.ReqExtended) return false;
      if (AnsExtended != other.AnsExtended) return false;
      if (Name != other.Name) return false;
      // object.Equals treats two null bodies as equal and a single null as unequal, and otherwise
      // defers to Compound.Equals.
      if (!object.Equals(Req, other.Req)) return false;
      if (!object.Equals(Ans, other.Ans)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (CmdId != 0) hash ^= CmdId.GetHashCode();
      if (ReqExtended != false) hash ^= ReqExtended.GetHashCode();
      if (AnsExtended != false) hash ^= AnsExtended.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      // Absent bodies contribute nothing; present ones add Compound's field-based hash.
      if (req_ != null) hash ^= Req.GetHashCode();
      if (ans_ != null) hash ^= Ans.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags 8, 16 and 24 are fields 1 to 3 as varints; tags 34, 42 and 50 are fields 4 to 6 as
      // length-delimited.
      if (CmdId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CmdId);
      }
      if (ReqExtended != false) {
        output.WriteRawTag(16);
        output.WriteBool(ReqExtended);
      }
      if (AnsExtended != false) {
        output.WriteRawTag(24);
        output.WriteBool(AnsExtended);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Name);
      }
      if (req_ != null) {
        output.WriteRawTag(42);
        // WriteMessage prefixes the body with its length, which comes from Compound.CalculateSize.
        output.WriteMessage(Req);
      }
      if (ans_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Ans);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (CmdId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CmdId);
      }
      if (ReqExtended != false) {
        // Each true flag costs one tag byte and one value byte.
        size += 1 + 1;
      }
      if (AnsExtended != false) {
        size += 1 + 1;
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (req_ != null) {
        // Counts the body's length prefix as well as its bytes; a present but empty Compound still
        // costs 2 bytes, the tag plus a zero length.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Req);
      }
      if (ans_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Ans);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CynotoCmd other) {
      if (other == null) {
        return;
      }
      if (other.CmdId != 0) {
        CmdId = other.CmdId;
      }
      if (other.ReqExtended != false) {
        ReqExtended = other.ReqExtended;
      }
      if (other.AnsExtended != false) {
        AnsExtended = other.AnsExtended;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.req_ != null) {
        // A missing target body is created empty and then merged, so the result holds a copy of
        // other's body rather than a shared reference.
        if (req_ == null) {
          Req = new global::ELROLIA.Common.Protos.PgDsg.Compound();
        }
        // An existing body follows Compound.MergeFrom: non-default scalars overwrite and members
        // are appended.
        Req.MergeFrom(other.Req);
      }
      if (other.ans_ != null) {
        if (ans_ == null) {
          Ans = new global::ELROLIA.Common.Protos.PgDsg.Compound();
        }
        Ans.MergeFrom(other.Ans);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Same loop as in Compound: it reads tags until 0 and dispatches on the full tag value.
      while ((tag = input.ReadTag()) != 0)
      {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            CmdId = input.ReadInt32();
            break;
          }
          case 16: {
            ReqExtended = input.ReadBool();
            break;
          }
          case 24: {
            AnsExtended = input.ReadBool();
            break;
          }
          case 34: {
            Name = input.ReadString();
            break;
          }
          case 42: {
            // A second occurrence of field 5 merges into the body already read instead of
            // replacing it.
            if (req_ == null) {
              Req = new global::ELROLIA.Common.Protos.PgDsg.Compound();
            }
            // ReadMessage reads the length prefix and limits Compound's parse loop to that many
            // bytes.
            input.ReadMessage(Req);
            break;
          }
          case 50: {
            if (ans_ == null) {
              Ans = new global::ELROLIA.Common.Protos.PgDsg.Compound();
            }
            input.ReadMessage(Ans);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 表达整形常量定义
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class Const : pb::IMessage<Const>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates an empty Const for each parse.
    /// </summary>
    private static readonly pb::MessageParser<Const> _parser = new pb::MessageParser<Const>(() => new Const());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Const> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 is Const's position in the reflection file's message list.
      get { return global::ELROLIA.Common.Protos.PgDsg.PgDsgReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Const() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Const(Const other) : this() {
      name_ = other.name_;
      // Both fields are a string or a value type, so plain assignment fully separates the copy
      // from the source.
      value_ = other.value_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Const Clone() {
      return new Const(this);
    }

    public const int NameFieldNumber = 1;
    private string name_ = "";
    /// <summary>
    /// 常量名
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ValueFieldNumber = 2;
    /// <summary>
    /// Signed 64-bit value; zero is the default and is never written.
    /// </summary>
    private long value_;
    /// <summary>
    /// 常量值
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Const);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Const other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Value != other.Value) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      // Only a nonzero Value affects the hash, which matches the write rule that leaves zero off
      // the wire.
      if (Value != 0L) hash ^= Value.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        // Tag 10 is field 1 as length-delimited; tag 16 below is field 2 as a varint.
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Value != 0L) {
        output.WriteRawTag(16);
        // Written as a plain varint, so a negative Value such as -1 takes ten bytes, while 1 takes
        // one.
        output.WriteInt64(Value);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Value != 0L) {
        // Example: Value 1 gives 1 + 1 = 2; Value -1 gives 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Value);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Const other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // A zero Value in other cannot be told apart from an unset one, so it never overwrites a
      // nonzero Value here.
      if (other.Value != 0L) {
        Value = other.Value;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch(tag) {
          default:
            // Unrecognised tags are preserved here and written back by InternalWriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            Value = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
