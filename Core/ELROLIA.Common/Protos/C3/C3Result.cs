// C# bindings for C3Result.proto

using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = Google.Protobuf.Reflection;

namespace ELROLIA.Common.Protos.C3 {
  /// <summary>
  /// Two protocol buffer message types are defined here: a CPU record and a function-block record,
  /// both using the proto3 wire format. The CPU record holds a logic name, three byte fields and an
  /// optional nested memory message; the function-block record holds a name, a type, a flag, a
  /// level, two string lists and two string-keyed maps. Each is built empty and filled through its
  /// setters, or parsed through Parser, then turned into bytes through WriteTo, which leads into
  /// InternalWriteTo, whose byte count CalculateSize must match exactly. Parsing runs through
  /// MergeFrom(CodedInputStream) into InternalMergeFrom, reading tags until the input ends.
  /// Default-valued fields are never written, and fields with unrecognised tags are kept in
  /// _unknownFields so a read-then-write round trip preserves them.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class CPUInfo : pb::IMessage<CPUInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser for the type; its factory gives each parse a fresh empty CPUInfo to merge
    /// into, so parsed messages never share state.
    /// </summary>
    static readonly pb::MessageParser<CPUInfo> _parser = new pb::MessageParser<CPUInfo>(() => new CPUInfo());
    /// <summary>
    /// Holds fields read from input whose tags this class does not handle; it stays null until the
    /// first such field arrives, which is why every use checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CPUInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the file descriptor's message list, so
      // the index has to follow the order of messages declared in C3Result.proto.
      get { return global::ELROLIA.Common.Protos.C3.C3ResultReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CPUInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CPUInfo(CPUInfo other) : this() {
      // Strings and ByteStrings are immutable, so the copy can share them; only the nested message
      // needs its own copy.
      zipLogicName_ = other.zipLogicName_;
      sha256_ = other.sha256_;
      headerCrc_ = other.headerCrc_;
      logicPrgCrc_ = other.logicPrgCrc_;
      // A deep copy of MemoryInfo keeps later edits on either message from showing up in the
      // other; a null stays null, meaning the field is absent.
      memoryInfo_ = other.memoryInfo_ != null ? other.memoryInfo_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CPUInfo Clone() {
      return new CPUInfo(this);
    }

    /// <summary>Field number for the "zip_logic_name" field.</summary>
    public const int ZipLogicNameFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, so the Length checks elsewhere never need a
    /// null test.
    /// </summary>
    private string zipLogicName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ZipLogicName {
      get { return zipLogicName_; }
      set {
        // ProtoPreconditions.CheckNotNull throws ArgumentNullException on null, keeping the
        // non-null invariant that size, write and hash code rely on; to clear the field, assign
        // "".
        zipLogicName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sha256" field.</summary>
    public const int Sha256FieldNumber = 2;
    private pb::ByteString sha256_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString Sha256 {
      get { return sha256_; }
      set {
        // Same non-null rule for the byte fields: to clear one, assign ByteString.Empty rather
        // than null.
        sha256_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "header_crc" field.</summary>
    public const int HeaderCrcFieldNumber = 3;
    private pb::ByteString headerCrc_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString HeaderCrc {
      get { return headerCrc_; }
      set {
        headerCrc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "logic_prg_crc" field.</summary>
    public const int LogicPrgCrcFieldNumber = 4;
    private pb::ByteString logicPrgCrc_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString LogicPrgCrc {
      get { return logicPrgCrc_; }
      set {
        logicPrgCrc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "memory_info" field.</summary>
    public const int MemoryInfoFieldNumber = 5;
    /// <summary>
    /// Unlike the scalar fields, null here means the nested message is absent, and it is only
    /// written when non-null.
    /// </summary>
    private global::ELROLIA.Common.Protos.C3.CpuMemoryInfo memoryInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ELROLIA.Common.Protos.C3.CpuMemoryInfo MemoryInfo {
      get { return memoryInfo_; }
      set {
        // No null check here: assigning null removes the nested message from the output and from
        // equality.
        memoryInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CPUInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CPUInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value in declaration order, and the first difference ends the
      // comparison.
      if (ZipLogicName != other.ZipLogicName) return false;
      if (Sha256 != other.Sha256) return false;
      if (HeaderCrc != other.HeaderCrc) return false;
      if (LogicPrgCrc != other.LogicPrgCrc) return false;
      // object.Equals handles one or both sides having no memory info, and otherwise calls the
      // nested message's own Equals.
      if (!object.Equals(MemoryInfo, other.MemoryInfo)) return false;
      // Two messages with the same known fields still differ if they carried different unknown
      // fields.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Fields at their default value are skipped, so an empty CPUInfo hashes to 1, in line with
      // Equals treating defaults alike.
      int hash = 1;
      if (ZipLogicName.Length != 0) hash ^= ZipLogicName.GetHashCode();
      if (Sha256.Length != 0) hash ^= Sha256.GetHashCode();
      if (HeaderCrc.Length != 0) hash ^= HeaderCrc.GetHashCode();
      if (LogicPrgCrc.Length != 0) hash ^= LogicPrgCrc.GetHashCode();
      if (memoryInfo_ != null) hash ^= MemoryInfo.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for debugging; the DebuggerDisplay attribute on the class
      // shows the same text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits plus wire type 2 (length-delimited):
      // field 1 gives 1*8+2 = 10, then 18, 26, 34 and 42 for fields 2 to 5; these must match the
      // cases in InternalMergeFrom.
      if (ZipLogicName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ZipLogicName);
      }
      if (Sha256.Length != 0) {
        output.WriteRawTag(18);
        output.WriteBytes(Sha256);
      }
      if (HeaderCrc.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(HeaderCrc);
      }
      if (LogicPrgCrc.Length != 0) {
        output.WriteRawTag(34);
        output.WriteBytes(LogicPrgCrc);
      }
      // The nested message is written with a length prefix, so a present but empty CpuMemoryInfo
      // still produces tag 42 and a zero length, and its presence survives a round trip.
      if (memoryInfo_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(MemoryInfo);
      }
      // Unknown fields go last, after every known field, so they stay in the output even though
      // this class does not interpret them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must stay in step with InternalWriteTo: every field written there is counted here under
      // the same condition.
      int size = 0;
      if (ZipLogicName.Length != 0) {
        // The leading 1 is the tag byte, since every tag in this class is below 128 and fits in
        // one varint byte; ComputeStringSize adds the length prefix and the UTF-8 bytes, so a
        // 5-character ASCII name costs 1 + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ZipLogicName);
      }
      if (Sha256.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Sha256);
      }
      if (HeaderCrc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(HeaderCrc);
      }
      if (LogicPrgCrc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(LogicPrgCrc);
      }
      if (memoryInfo_ != null) {
        // ComputeMessageSize counts the nested message's own size plus its length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MemoryInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CPUInfo other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a message whose ZipLogicName is "" keeps the
      // current name; a merge can set fields but never clear them.
      if (other.ZipLogicName.Length != 0) {
        ZipLogicName = other.ZipLogicName;
      }
      if (other.Sha256.Length != 0) {
        Sha256 = other.Sha256;
      }
      if (other.HeaderCrc.Length != 0) {
        HeaderCrc = other.HeaderCrc;
      }
      if (other.LogicPrgCrc.Length != 0) {
        LogicPrgCrc = other.LogicPrgCrc;
      }
      // The nested message is merged field by field, not replaced; a fresh one is created only
      // when this side has none, so values present here and absent in other survive.
      if (other.memoryInfo_ != null) {
        if (memoryInfo_ == null) {
          MemoryInfo = new global::ELROLIA.Common.Protos.C3.CpuMemoryInfo();
        }
        MemoryInfo.MergeFrom(other.MemoryInfo);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses bytes through the buffer-based reader, which ends in InternalMergeFrom; existing
      // values stay unless the input overwrites them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; when this message is
      // nested in another, the reader's length limit makes that end fall at this message's last
      // byte.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Any tag not listed below is stored whole in _unknownFields rather than dropped,
            // including a known field number arriving with a different wire type (field 1 as a
            // varint gives tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a scalar or byte field appears more than once in the input, the last value read
            // wins.
            ZipLogicName = input.ReadString();
            break;
          }
          case 18: {
            Sha256 = input.ReadBytes();
            break;
          }
          case 26: {
            HeaderCrc = input.ReadBytes();
            break;
          }
          case 34: {
            LogicPrgCrc = input.ReadBytes();
            break;
          }
          case 42: {
            // A repeated tag 42 merges into the existing nested message instead of replacing it,
            // following the protobuf rule for message fields.
            if (memoryInfo_ == null) {
              MemoryInfo = new global::ELROLIA.Common.Protos.C3.CpuMemoryInfo();
            }
            input.ReadMessage(MemoryInfo);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Function-block message with two strings, a bool, an int32, two repeated string fields, and two
  /// maps keyed by string: one to string values and one to ListOfString messages.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class IOFuncBlock : pb::IMessage<IOFuncBlock>
      , pb::IBufferMessage
  {
    static readonly pb::MessageParser<IOFuncBlock> _parser = new pb::MessageParser<IOFuncBlock>(() => new IOFuncBlock());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<IOFuncBlock> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 follows CPUInfo's 6 in the file descriptor's message list; reordering the messages
      // in C3Result.proto would need both indexes changed.
      get { return global::ELROLIA.Common.Protos.C3.C3ResultReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public IOFuncBlock() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public IOFuncBlock(IOFuncBlock other) : this() {
      name_ = other.name_;
      typ_ = other.typ_;
      isSafe_ = other.isSafe_;
      graphLevel_ = other.graphLevel_;
      // Repeated and map fields are cloned so the copy owns its own collections; because these
      // fields are readonly, the constructor is the only place to set them.
      deprecatedInputVars_ = other.deprecatedInputVars_.Clone();
      outputVars_ = other.outputVars_.Clone();
      attributes_ = other.attributes_.Clone();
      inputVars_ = other.inputVars_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public IOFuncBlock Clone() {
      return new IOFuncBlock(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "typ" field.</summary>
    public const int TypFieldNumber = 2;
    private string typ_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Typ {
      get { return typ_; }
      set {
        typ_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "isSafe" field.</summary>
    public const int IsSafeFieldNumber = 3;
    /// <summary>
    /// False is the default and is never written, so on the wire the field is either absent or
    /// true.
    /// </summary>
    private bool isSafe_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsSafe {
      get { return isSafe_; }
      set {
        isSafe_ = value;
      }
    }

    /// <summary>Field number for the "graphLevel" field.</summary>
    public const int GraphLevelFieldNumber = 4;
    /// <summary>
    /// Zero is the default and is never written; WriteInt32 encodes a negative value as a ten-byte
    /// varint.
    /// </summary>
    private int graphLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int GraphLevel {
      get { return graphLevel_; }
      set {
        graphLevel_ = value;
      }
    }

    public const int DeprecatedInputVarsFieldNumber = 5;
    /// <summary>
    /// The codec carries the full tag for each element: field 5 with wire type 2 gives 5*8+2 = 42,
    /// and each string is written as its own tagged entry.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_deprecatedInputVars_codec
        = pb::FieldCodec.ForString(42);
    /// <summary>
    /// Readonly with only a getter: callers change the contents through the collection but cannot
    /// swap it, so the codec-driven read and write always see this instance.
    /// </summary>
    private readonly pbc::RepeatedField<string> deprecatedInputVars_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> DeprecatedInputVars {
      get { return deprecatedInputVars_; }
    }

    /// <summary>Field number for the "outputVars" field.</summary>
    public const int OutputVarsFieldNumber = 6;
    /// <summary>
    /// Field 6 with wire type 2 gives tag 6*8+2 = 50.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_outputVars_codec
        = pb::FieldCodec.ForString(50);
    private readonly pbc::RepeatedField<string> outputVars_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> OutputVars {
      get { return outputVars_; }
    }

    /// <summary>Field number for the "attributes" field.</summary>
    public const int AttributesFieldNumber = 7;
    /// <summary>
    /// Each map entry is encoded as a small message with the key under tag 10 and the value under
    /// tag 18; the entry itself is written under tag 58 (field 7, wire type 2).
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_attributes_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForString(18), 58);
    private readonly pbc::MapField<string, string> attributes_ = new pbc::MapField<string, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<string, string> Attributes {
      get { return attributes_; }
    }

    public const int InputVarsFieldNumber = 8;
    /// <summary>
    /// Same entry layout as Attributes, but the value is a ListOfString message read with its own
    /// Parser, and entries go under tag 66 (field 8).
    /// </summary>
    private static readonly pbc::MapField<string, global::ELROLIA.Common.Protos.C3.ListOfString>.Codec _map_inputVars_codec
        = new pbc::MapField<string, global::ELROLIA.Common.Protos.C3.ListOfString>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::ELROLIA.Common.Protos.C3.ListOfString.Parser), 66);
    private readonly pbc::MapField<string, global::ELROLIA.Common.Protos.C3.ListOfString> inputVars_ = new pbc::MapField<string, global::ELROLIA.Common.Protos.C3.ListOfString>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<string, global::ELROLIA.Common.Protos.C3.ListOfString> InputVars {
      get { return inputVars_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as IOFuncBlock);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(IOFuncBlock other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Typ != other.Typ) return false;
      if (IsSafe != other.IsSafe) return false;
      if (GraphLevel != other.GraphLevel) return false;
      // RepeatedField equality compares element by element, so the same strings in a different
      // order make the messages unequal.
      if(!deprecatedInputVars_.Equals(other.deprecatedInputVars_)) return false;
      if(!outputVars_.Equals(other.outputVars_)) return false;
      // Map equality compares the value stored under each key, whatever the order the entries were
      // added in.
      if (!Attributes.Equals(other.Attributes)) return false;
      if (!InputVars.Equals(other.InputVars)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Typ.Length != 0) hash ^= Typ.GetHashCode();
      if (IsSafe != false) hash ^= IsSafe.GetHashCode();
      if (GraphLevel != 0) hash ^= GraphLevel.GetHashCode();
      // Collections are hashed even when empty, unlike the scalar fields above, which are skipped
      // at their defaults.
      hash ^= deprecatedInputVars_.GetHashCode();
      hash ^= outputVars_.GetHashCode();
      hash ^= Attributes.GetHashCode();
      hash ^= InputVars.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Typ.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Typ);
      }
      if (IsSafe != false) {
        // Tags 24 and 32 use wire type 0 (varint): field 3 gives 3*8+0 = 24 and field 4 gives 32.
        output.WriteRawTag(24);
        output.WriteBool(IsSafe);
      }
      if (GraphLevel != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(GraphLevel);
      }
      // The collections write their own tags through the codecs, and an empty list or map writes
      // nothing.
      deprecatedInputVars_.WriteTo(ref output, _repeated_deprecatedInputVars_codec);
      outputVars_.WriteTo(ref output, _repeated_outputVars_codec);
      attributes_.WriteTo(ref output, _map_attributes_codec);
      inputVars_.WriteTo(ref output, _map_inputVars_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Typ.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Typ);
      }
      if (IsSafe != false) {
        // One tag byte plus one byte for the bool, which always encodes as a single byte.
        size += 1 + 1;
      }
      if (GraphLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GraphLevel);
      }
      size += deprecatedInputVars_.CalculateSize(_repeated_deprecatedInputVars_codec);
      size += outputVars_.CalculateSize(_repeated_outputVars_codec);
      size += attributes_.CalculateSize(_map_attributes_codec);
      size += inputVars_.CalculateSize(_map_inputVars_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(IOFuncBlock other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Typ.Length != 0) {
        Typ = other.Typ;
      }
      // As in CPUInfo, defaults do not overwrite, so a merge can turn IsSafe on but never back
      // off.
      if (other.IsSafe != false) {
        IsSafe = other.IsSafe;
      }
      if (other.GraphLevel != 0) {
        GraphLevel = other.GraphLevel;
      }
      // Repeated fields are appended, not replaced: merging a block with OutputVars ["a"] into one
      // holding ["b"] leaves ["b", "a"].
      deprecatedInputVars_.Add(other.deprecatedInputVars_);
      outputVars_.Add(other.outputVars_);
      // Maps take every entry from other, overwriting the value of any key both sides share.
      attributes_.MergeFrom(other.attributes_);
      inputVars_.MergeFrom(other.inputVars_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 18: {
            Typ = input.ReadString();
            break;
          }
          case 24: {
            IsSafe = input.ReadBool();
            break;
          }
          case 32: {
            GraphLevel = input.ReadInt32();
            break;
          }
          case 42: {
            // AddEntriesFrom appends each element as it is read, so repeated occurrences of tag 42
            // build up the list in input order.
            deprecatedInputVars_.AddEntriesFrom(ref input, _repeated_deprecatedInputVars_codec);
            break;
          }
          case 50: {
            outputVars_.AddEntriesFrom(ref input, _repeated_outputVars_codec);
            break;
          }
          case 58: {
            // Each tag 58 carries one entry, and a key that appears again replaces the earlier
            // value.
            attributes_.AddEntriesFrom(ref input, _map_attributes_codec);
            break;
          }
          case 66: {
            inputVars_.AddEntriesFrom(ref input, _map_inputVars_codec);
            break;
          }
        }
      }
    }
  }

}
