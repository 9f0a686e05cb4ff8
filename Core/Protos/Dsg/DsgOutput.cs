/*
 * Holds one protobuf message with a byte-string field, an int64 field and seven repeated message
 * lists, and implements the Google.Protobuf plumbing for it: copying, equality, hashing, sizing,
 * writing and parsing. Writing goes from WriteTo into InternalWriteTo, which emits fields in
 * field-number order and then any kept unknown fields. CalculateSize repeats the same default
 * checks, so the length it reports matches the bytes written. Parsing goes from Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on each wire tag and
 * appends list entries. The static codecs are shared by all instances, and the tag each codec
 * holds must agree with the writer and with the parser's switch cases.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.Dsg;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed partial class DsgOutput : pb::IMessage<DsgOutput>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for the type; its factory builds a fresh empty DsgOutput for each parse,
  /// which is then filled through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<DsgOutput> _parser = new pb::MessageParser<DsgOutput>(() => new DsgOutput());
  /// <summary>
  /// Stays null until parsing meets a tag this message does not handle. Those fields are kept here
  /// so that writing the message out again does not drop them.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<DsgOutput> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the schema up by its position in the reflection descriptor's message list, so that
    // index has to track the order of messages in the schema.
    get { return global::Protos.Dsg.PgDsgReflection.Descriptor.MessageTypes[10]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DsgOutput() {
    // OnConstruction is a partial method, so this call compiles away unless another part of this
    // partial class supplies a body.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DsgOutput(DsgOutput other) : this() {
    // The copy constructor copies both singular fields directly and gives the copy its own lists
    // through Clone(), so adding to or removing from one message's lists leaves the other's lists
    // unchanged.
    sha1_ = other.sha1_;
    created_ = other.created_;
    compounds_ = other.compounds_.Clone();
    cynotoCmds_ = other.cynotoCmds_.Clone();
    consts_ = other.consts_.Clone();
    units_ = other.units_.Clone();
    enums_ = other.enums_.Clone();
    logMsgs_ = other.logMsgs_.Clone();
    bitdefs_ = other.bitdefs_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DsgOutput Clone() {
    // Clone delegates to the copy constructor, so it copies exactly the members that constructor
    // copies.
    return new DsgOutput(this);
  }

  /// <summary>Field number for the "sha1" field.</summary>
  public const int Sha1FieldNumber = 1;
  /// <summary>
  /// An empty ByteString is the proto3 default: it counts as unset, so the writer skips it and
  /// merging from a message that holds it leaves this one unchanged.
  /// </summary>
  private pb::ByteString sha1_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pb::ByteString Sha1 {
    get { return sha1_; }
    set {
      // CheckNotNull throws on null, so sha1_ is never null and the Length checks elsewhere cannot
      // fail. Use ByteString.Empty to clear the field.
      sha1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "created" field.</summary>
  public const int CreatedFieldNumber = 2;
  /// <summary>
  /// Zero is the default and is neither written nor merged, so setting 0 cannot be told apart from
  /// never setting it.
  /// </summary>
  private long created_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long Created {
    get { return created_; }
    set {
      created_ = value;
    }
  }

  /// <summary>Field number for the "compounds" field.</summary>
  public const int CompoundsFieldNumber = 3;
  /// <summary>
  /// The codec's tag 26 is field 3 shifted left by three bits with wire type 2 (length-delimited):
  /// 3 * 8 + 2 = 26.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protos.Dsg.Compound> _repeated_compounds_codec
      = pb::FieldCodec.ForMessage(26, global::Protos.Dsg.Compound.Parser);
  /// <summary>
  /// The list is readonly and exposed only through a getter. Callers change its contents in place,
  /// and parsing and merging append to it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protos.Dsg.Compound> compounds_ = new pbc::RepeatedField<global::Protos.Dsg.Compound>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Protos.Dsg.Compound> Compounds {
    get { return compounds_; }
  }

  /// <summary>Field number for the "cynoto_cmds" field.</summary>
  public const int CynotoCmdsFieldNumber = 4;
  private static readonly pb::FieldCodec<global::Protos.Dsg.CynotoCmd> _repeated_cynotoCmds_codec
      = pb::FieldCodec.ForMessage(34, global::Protos.Dsg.CynotoCmd.Parser);
  private readonly pbc::RepeatedField<global::Protos.Dsg.CynotoCmd> cynotoCmds_ = new pbc::RepeatedField<global::Protos.Dsg.CynotoCmd>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Protos.Dsg.CynotoCmd> CynotoCmds {
    get { return cynotoCmds_; }
  }

  /// <summary>Field number for the "consts" field.</summary>
  public const int ConstsFieldNumber = 5;
  private static readonly pb::FieldCodec<global::Protos.Dsg.Const> _repeated_consts_codec
      = pb::FieldCodec.ForMessage(42, global::Protos.Dsg.Const.Parser);
  private readonly pbc::RepeatedField<global::Protos.Dsg.Const> consts_ = new pbc::RepeatedField<global::Protos.Dsg.Const>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Protos.Dsg.Const> Consts {
    get { return consts_; }
  }

  /// <summary>Field number for the "units" field.</summary>
  public const int UnitsFieldNumber = 6;
  private static readonly pb::FieldCodec<global::Protos.Dsg.Unit> _repeated_units_codec
      = pb::FieldCodec.ForMessage(50, global::Protos.Dsg.Unit.Parser);
  private readonly pbc::RepeatedField<global::Protos.Dsg.Unit> units_ = new pbc::RepeatedField<global::Protos.Dsg.Unit>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Protos.Dsg.Unit> Units {
    get { return units_; }
  }

  /// <summary>Field number for the "enums" field.</summary>
  public const int EnumsFieldNumber = 7;
  private static readonly pb::FieldCodec<global::Protos.Dsg.Enum> _repeated_enums_codec
      = pb::FieldCodec.ForMessage(58, global::Protos.Dsg.Enum.Parser);
  private readonly pbc::RepeatedField<global::Protos.Dsg.Enum> enums_ = new pbc::RepeatedField<global::Protos.Dsg.Enum>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Protos.Dsg.Enum> Enums {
    get { return enums_; }
  }

  /// <summary>Field number for the "logMsgs" field.</summary>
  public const int LogMsgsFieldNumber = 8;
  private static readonly pb::FieldCodec<global::Protos.Dsg.LogMsg> _repeated_logMsgs_codec
      = pb::FieldCodec.ForMessage(66, global::Protos.Dsg.LogMsg.Parser);
  private readonly pbc::RepeatedField<global::Protos.Dsg.LogMsg> logMsgs_ = new pbc::RepeatedField<global::Protos.Dsg.LogMsg>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Protos.Dsg.LogMsg> LogMsgs {
    get { return logMsgs_; }
  }

  /// <summary>Field number for the "bitdefs" field.</summary>
  public const int BitdefsFieldNumber = 9;
  /// <summary>
  /// Each list codec follows the same rule, field * 8 + 2: field 4 gives 34, field 8 gives 66 and
  /// field 9 gives 74.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protos.Dsg.BitDef> _repeated_bitdefs_codec
      = pb::FieldCodec.ForMessage(74, global::Protos.Dsg.BitDef.Parser);
  private readonly pbc::RepeatedField<global::Protos.Dsg.BitDef> bitdefs_ = new pbc::RepeatedField<global::Protos.Dsg.BitDef>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Protos.Dsg.BitDef> Bitdefs {
    get { return bitdefs_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The `as` cast turns any object that is not a DsgOutput into null, and the typed overload
    // returns false for null.
    return Equals(other as DsgOutput);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(DsgOutput other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // ByteString's != operator compares the bytes themselves, so two separate instances with the
    // same contents count as equal.
    if (Sha1 != other.Sha1) return false;
    if (Created != other.Created) return false;
    // List equality is element by element in order, so the same entries in a different order make
    // the messages unequal.
    if(!compounds_.Equals(other.compounds_)) return false;
    if(!cynotoCmds_.Equals(other.cynotoCmds_)) return false;
    if(!consts_.Equals(other.consts_)) return false;
    if(!units_.Equals(other.units_)) return false;
    if(!enums_.Equals(other.enums_)) return false;
    if(!logMsgs_.Equals(other.logMsgs_)) return false;
    if(!bitdefs_.Equals(other.bitdefs_)) return false;
    // The static object.Equals treats two null unknown-field sets as equal, and a null set as
    // unequal to a non-null one.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Default singular values are skipped and the rest are XORed together. Messages that compare
    // equal get equal hashes, because each part used here is also compared in Equals.
    int hash = 1;
    if (Sha1.Length != 0) hash ^= Sha1.GetHashCode();
    if (Created != 0L) hash ^= Created.GetHashCode();
    hash ^= compounds_.GetHashCode();
    hash ^= cynotoCmds_.GetHashCode();
    hash ^= consts_.GetHashCode();
    hash ^= units_.GetHashCode();
    hash ^= enums_.GetHashCode();
    hash ^= logMsgs_.GetHashCode();
    hash ^= bitdefs_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // ToString renders the message as diagnostic JSON, which is meant for logs and debugging
    // rather than as a stable exchange format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The stream calls back into InternalWriteTo. Callers normally size the output first with
    // CalculateSize.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Default values are left out entirely, in line with proto3, and the reader gives them back as
    // Empty and 0.
    if (Sha1.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (1 * 8 + 2). WriteBytes then writes a varint length
      // followed by the bytes.
      output.WriteRawTag(10);
      output.WriteBytes(Sha1);
    }
    if (Created != 0L) {
      // Tag 16 is field 2 with wire type 0, a varint (2 * 8 + 0).
      output.WriteRawTag(16);
      output.WriteInt64(Created);
    }
    // Each list element is written as its own tagged, length-prefixed record using that list's
    // codec. An empty list writes nothing.
    compounds_.WriteTo(ref output, _repeated_compounds_codec);
    cynotoCmds_.WriteTo(ref output, _repeated_cynotoCmds_codec);
    consts_.WriteTo(ref output, _repeated_consts_codec);
    units_.WriteTo(ref output, _repeated_units_codec);
    enums_.WriteTo(ref output, _repeated_enums_codec);
    logMsgs_.WriteTo(ref output, _repeated_logMsgs_codec);
    bitdefs_.WriteTo(ref output, _repeated_bitdefs_codec);
    // Unknown fields go last, after every known field.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Sha1.Length != 0) {
      // Each tag here fits in one byte, which gives the leading 1. ComputeBytesSize counts the
      // length prefix and the payload, so a 20-byte value costs 1 + 1 + 20 = 22 bytes.
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(Sha1);
    }
    if (Created != 0L) {
      // Int64 is written as a plain varint: 300 takes 2 bytes, for 3 in total. Any negative value
      // takes 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Created);
    }
    size += compounds_.CalculateSize(_repeated_compounds_codec);
    size += cynotoCmds_.CalculateSize(_repeated_cynotoCmds_codec);
    size += consts_.CalculateSize(_repeated_consts_codec);
    size += units_.CalculateSize(_repeated_units_codec);
    size += enums_.CalculateSize(_repeated_enums_codec);
    size += logMsgs_.CalculateSize(_repeated_logMsgs_codec);
    size += bitdefs_.CalculateSize(_repeated_bitdefs_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(DsgOutput other) {
    // Merging from null does nothing, so callers need no null check.
    if (other == null) {
      return;
    }
    // Only non-default singular values from other replace this message's values, so a merge can
    // never clear Sha1 or reset Created to zero.
    if (other.Sha1.Length != 0) {
      Sha1 = other.Sha1;
    }
    if (other.Created != 0L) {
      Created = other.Created;
    }
    // Repeated fields are appended, never replaced. Merging the same source twice therefore
    // duplicates its entries.
    compounds_.Add(other.compounds_);
    cynotoCmds_.Add(other.cynotoCmds_);
    consts_.Add(other.consts_);
    units_.Add(other.units_);
    enums_.Add(other.enums_);
    logMsgs_.Add(other.logMsgs_);
    bitdefs_.Add(other.bitdefs_);
    // Unknown fields from both messages are combined, and the result can stay null when neither
    // message has any.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The stream calls back into InternalMergeFrom, which merges into the existing contents
    // instead of clearing them first.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in any
    // order and may repeat.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed below is kept rather than rejected. This includes known field
          // numbers that arrive with an unexpected wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // When the same singular field appears more than once, each read overwrites the last, so
          // the final occurrence wins.
          Sha1 = input.ReadBytes();
          break;
        }
        case 16: {
          Created = input.ReadInt64();
          break;
        }
        case 26: {
          // Each occurrence of tag 26 parses one element and appends it, so entries build up in
          // the order they appear in the input.
          compounds_.AddEntriesFrom(ref input, _repeated_compounds_codec);
          break;
        }
        case 34: {
          cynotoCmds_.AddEntriesFrom(ref input, _repeated_cynotoCmds_codec);
          break;
        }
        case 42: {
          consts_.AddEntriesFrom(ref input, _repeated_consts_codec);
          break;
        }
        case 50: {
          units_.AddEntriesFrom(ref input, _repeated_units_codec);
          break;
        }
        case 58: {
          enums_.AddEntriesFrom(ref input, _repeated_enums_codec);
          break;
        }
        case 66: {
          logMsgs_.AddEntriesFrom(ref input, _repeated_logMsgs_codec);
          break;
        }
        case 74: {
          bitdefs_.AddEntriesFrom(ref input, _repeated_bitdefs_codec);
          break;
        }
      }
    }
  }
}

#endregion
