/*
 * Defines two protobuf message classes, SynchronizedInput_DTO and SelectorSwitch_DTO. Both carry a
 * startup-test flag, four TypedTimeSpan_DTO sub-messages and an error-output flag. The first also
 * adds an EnableSimultaneity flag, and the second nests a SelectorSwitchType enum. Each class
 * serializes through InternalWriteTo, whose buffer is sized in advance by CalculateSize, and
 * rebuilds itself from bytes through InternalMergeFrom, which both the static Parser and
 * MergeFrom(CodedInputStream) reach. Fields holding their proto3 default (false or null) are left
 * off the wire, skipped by merges and left out of hashing, while unrecognised tags are kept in
 * _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

#region Messages

/// <summary>
/// #####################################################
///  Blocks
/// #####################################################
///
/// <summary>
///  ======================================
///   DTOs
///  ======================================
/// </summary>
/// <summary>
///  ======================================
///   DTOs :: Monitors
///  ======================================
/// </summary>
public sealed partial class SynchronizedInput_DTO : pb::IMessage<SynchronizedInput_DTO>
    , pb::IMessage
    , global::System.IEquatable<SynchronizedInput_DTO>
    , pb::IDeepCloneable<SynchronizedInput_DTO>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared by every parse that goes through Parser; the factory lambda gives each parse a fresh
    /// empty instance, which InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<SynchronizedInput_DTO> _parser = new pb::MessageParser<SynchronizedInput_DTO>(() => new SynchronizedInput_DTO());
    /// <summary>
    /// Holds tags that InternalMergeFrom did not recognise, so they survive a parse and
    /// re-serialize round trip; it stays null until the first such tag arrives, and every method
    /// below treats null as empty.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SynchronizedInput_DTO> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 in the message list of the BlocksReflection file descriptor; it must keep matching
      // this message's position there, or reflection and JSON formatting will describe the wrong
      // message.
      get { return global::Protos.GarviZa.BlocksReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation so that code holding only an IMessage reaches the same
      // static descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SynchronizedInput_DTO() {
    }

    /// <summary>
    /// Deep copy: bools are copied by value, each present TypedTimeSpan_DTO is cloned, and unknown
    /// fields are cloned, so editing FilterOn on the copy leaves the original's FilterOn untouched;
    /// an absent sub-message stays null in the copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SynchronizedInput_DTO(SynchronizedInput_DTO other) : this() {
      startupTest_ = other.startupTest_;
      filterOn_ = other.filterOn_ != null ? other.filterOn_.Clone() : null;
      filterOff_ = other.filterOff_ != null ? other.filterOff_.Clone() : null;
      requireAllZero_ = other.requireAllZero_ != null ? other.requireAllZero_.Clone() : null;
      simultaneity_ = other.simultaneity_ != null ? other.simultaneity_.Clone() : null;
      enableErrorOutput_ = other.enableErrorOutput_;
      enableSimultaneity_ = other.enableSimultaneity_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns the deep copy built by the copy constructor, which satisfies IDeepCloneable.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SynchronizedInput_DTO Clone() {
      return new SynchronizedInput_DTO(this);
    }

    /// <summary>Field number for the "StartupTest" field.</summary>
    public const int StartupTestFieldNumber = 1;
    private bool startupTest_;
    /// <summary>
    /// The setter accepts either value; false is the proto3 default and counts as not present when
    /// writing, merging and hashing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool StartupTest {
      get { return startupTest_; }
      set {
        startupTest_ = value;
      }
    }

    /// <summary>Field number for the "FilterOn" field.</summary>
    public const int FilterOnFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent. The setter stores the given instance without cloning, so
    /// later changes made through the caller's reference show up in this message and in what it
    /// serializes.
    /// </summary>
    private global::Protos.GarviZa.TypedTimeSpan_DTO filterOn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO FilterOn {
      get { return filterOn_; }
      set {
        filterOn_ = value;
      }
    }

    /// <summary>Field number for the "FilterOff" field.</summary>
    public const int FilterOffFieldNumber = 3;
    /// <summary>
    /// Same null-means-absent rule as filterOn_; serialized as field 3 under tag 26.
    /// </summary>
    private global::Protos.GarviZa.TypedTimeSpan_DTO filterOff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO FilterOff {
      get { return filterOff_; }
      set {
        filterOff_ = value;
      }
    }

    /// <summary>Field number for the "RequireAllZero" field.</summary>
    public const int RequireAllZeroFieldNumber = 4;
    /// <summary>
    /// Same null-means-absent rule as filterOn_; serialized as field 4 under tag 34.
    /// </summary>
    private global::Protos.GarviZa.TypedTimeSpan_DTO requireAllZero_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO RequireAllZero {
      get { return requireAllZero_; }
      set {
        requireAllZero_ = value;
      }
    }

    /// <summary>Field number for the "Simultaneity" field.</summary>
    public const int SimultaneityFieldNumber = 5;
    /// <summary>
    /// Same null-means-absent rule as filterOn_; serialized as field 5 under tag 42.
    /// </summary>
    private global::Protos.GarviZa.TypedTimeSpan_DTO simultaneity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO Simultaneity {
      get { return simultaneity_; }
      set {
        simultaneity_ = value;
      }
    }

    /// <summary>Field number for the "EnableErrorOutput" field.</summary>
    public const int EnableErrorOutputFieldNumber = 7;
    /// <summary>
    /// Field 7, written under tag 56 only when true.
    /// </summary>
    private bool enableErrorOutput_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EnableErrorOutput {
      get { return enableErrorOutput_; }
      set {
        enableErrorOutput_ = value;
      }
    }

    /// <summary>Field number for the "EnableSimultaneity" field.</summary>
    public const int EnableSimultaneityFieldNumber = 8;
    /// <summary>
    /// Field 8, written under tag 64 only when true; only this class declares it.
    /// </summary>
    private bool enableSimultaneity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EnableSimultaneity {
      get { return enableSimultaneity_; }
      set {
        enableSimultaneity_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The 'as' cast yields null for any other type, including SelectorSwitch_DTO, so a message
      // of the other class is never equal even with identical field values.
      return Equals(other as SynchronizedInput_DTO);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SynchronizedInput_DTO other) {
      // A null argument is never equal; the same-reference check after it skips the field walk
      // when comparing an instance with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields in declaration order and stops at the first difference. object.Equals
      // treats two null sub-messages as equal and null versus set as unequal, and otherwise calls
      // TypedTimeSpan_DTO's own Equals. Unknown fields are compared last, so two messages that
      // differ only in unrecognised tags are unequal.
      if (StartupTest != other.StartupTest) return false;
      if (!object.Equals(FilterOn, other.FilterOn)) return false;
      if (!object.Equals(FilterOff, other.FilterOff)) return false;
      if (!object.Equals(RequireAllZero, other.RequireAllZero)) return false;
      if (!object.Equals(Simultaneity, other.Simultaneity)) return false;
      if (EnableErrorOutput != other.EnableErrorOutput) return false;
      if (EnableSimultaneity != other.EnableSimultaneity) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so any two Equals-equal messages hash
      // alike. Because XOR lets equal contributions cancel, StartupTest and EnableErrorOutput both
      // true with nothing else set gives 1 ^ 1 ^ 1 = 1, the same as an empty message; Equals
      // settles such collisions.
      int hash = 1;
      if (StartupTest != false) hash ^= StartupTest.GetHashCode();
      if (filterOn_ != null) hash ^= FilterOn.GetHashCode();
      if (filterOff_ != null) hash ^= FilterOff.GetHashCode();
      if (requireAllZero_ != null) hash ^= RequireAllZero.GetHashCode();
      if (simultaneity_ != null) hash ^= Simultaneity.GetHashCode();
      if (EnableErrorOutput != false) hash ^= EnableErrorOutput.GetHashCode();
      if (EnableSimultaneity != false) hash ^= EnableSimultaneity.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces the protobuf JSON form of the message for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands this message to the stream, which serializes it by calling InternalWriteTo below
      // through IBufferMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is (field number << 3) | wire type. Here 8 = (1 << 3) | 0, field 1 as a
      // varint. False bools are skipped entirely, so a message with every field at its default
      // writes zero bytes.
      if (StartupTest != false) {
        output.WriteRawTag(8);
        output.WriteBool(StartupTest);
      }
      if (filterOn_ != null) {
        // 18 = (2 << 3) | 2, field 2 length-delimited; WriteMessage puts the sub-message's byte
        // length before its body.
        output.WriteRawTag(18);
        output.WriteMessage(FilterOn);
      }
      if (filterOff_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(FilterOff);
      }
      if (requireAllZero_ != null) {
        // 34 = (4 << 3) | 2; tags 26 and 42 follow the same pattern for fields 3 and 5.
        output.WriteRawTag(34);
        output.WriteMessage(RequireAllZero);
      }
      if (simultaneity_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Simultaneity);
      }
      if (EnableErrorOutput != false) {
        // 56 = (7 << 3) | 0, a varint bool holding 1.
        output.WriteRawTag(56);
        output.WriteBool(EnableErrorOutput);
      }
      if (EnableSimultaneity != false) {
        // 64 = (8 << 3) | 0; it still fits in one byte because it is below 128.
        output.WriteRawTag(64);
        output.WriteBool(EnableSimultaneity);
      }
      // Unknown fields go last, after the known fields, which are written in ascending
      // field-number order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must take exactly the same branches as InternalWriteTo; a field added to one method needs
      // the matching change in the other, or the precomputed size and the bytes actually written
      // disagree.
      int size = 0;
      if (StartupTest != false) {
        // One tag byte plus one varint byte for true; with only StartupTest and EnableErrorOutput
        // set, the total is 2 + 2 = 4 bytes.
        size += 1 + 1;
      }
      if (filterOn_ != null) {
        // ComputeMessageSize counts the length prefix as well as the body; a FilterOn whose body
        // is 3 bytes adds 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FilterOn);
      }
      if (filterOff_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FilterOff);
      }
      if (requireAllZero_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RequireAllZero);
      }
      if (simultaneity_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Simultaneity);
      }
      if (EnableErrorOutput != false) {
        size += 1 + 1;
      }
      if (EnableSimultaneity != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        // Adds the bytes that the unknown fields will write back out unchanged.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SynchronizedInput_DTO other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Follows proto3 merge rules: only non-default values in other are copied, so a true flag
      // here is never reset to false by merging a message where it is false; assign the property
      // directly to clear it.
      if (other.StartupTest != false) {
        StartupTest = other.StartupTest;
      }
      if (other.filterOn_ != null) {
        // When the target is absent, an empty one is created first; the incoming value is then
        // merged field by field rather than assigned, so values set only in this FilterOn survive,
        // and this message never shares other's instance.
        if (filterOn_ == null) {
          FilterOn = new global::Protos.GarviZa.TypedTimeSpan_DTO();
        }
        FilterOn.MergeFrom(other.FilterOn);
      }
      if (other.filterOff_ != null) {
        if (filterOff_ == null) {
          FilterOff = new global::Protos.GarviZa.TypedTimeSpan_DTO();
        }
        FilterOff.MergeFrom(other.FilterOff);
      }
      if (other.requireAllZero_ != null) {
        if (requireAllZero_ == null) {
          RequireAllZero = new global::Protos.GarviZa.TypedTimeSpan_DTO();
        }
        RequireAllZero.MergeFrom(other.RequireAllZero);
      }
      if (other.simultaneity_ != null) {
        if (simultaneity_ == null) {
          Simultaneity = new global::Protos.GarviZa.TypedTimeSpan_DTO();
        }
        Simultaneity.MergeFrom(other.Simultaneity);
      }
      if (other.EnableErrorOutput != false) {
        EnableErrorOutput = other.EnableErrorOutput;
      }
      if (other.EnableSimultaneity != false) {
        EnableSimultaneity = other.EnableSimultaneity;
      }
      // Combines both unknown-field sets, keeping the entries from each.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes to InternalMergeFrom below. Existing values are merged into rather
      // than cleared, so parse into a new instance when a clean result is needed.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each occurrence of a tag
      // is handled as it comes, so a bool repeated in the input keeps its last value, and repeated
      // occurrences of a sub-message are merged together.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag without a case, including a known field number sent with a different wire type
          // (field 1 as length-delimited would be tag 10), is stored in _unknownFields rather than
          // rejected.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Reads the varint value that follows tag 8; a zero in the input yields false, the
            // same as an absent field.
            StartupTest = input.ReadBool();
            break;
          }
          case 18: {
            // Creating the target only when absent lets ReadMessage merge into data already
            // present, matching MergeFrom(SynchronizedInput_DTO).
            if (filterOn_ == null) {
              FilterOn = new global::Protos.GarviZa.TypedTimeSpan_DTO();
            }
            input.ReadMessage(FilterOn);
            break;
          }
          case 26: {
            if (filterOff_ == null) {
              FilterOff = new global::Protos.GarviZa.TypedTimeSpan_DTO();
            }
            input.ReadMessage(FilterOff);
            break;
          }
          case 34: {
            if (requireAllZero_ == null) {
              RequireAllZero = new global::Protos.GarviZa.TypedTimeSpan_DTO();
            }
            input.ReadMessage(RequireAllZero);
            break;
          }
          case 42: {
            if (simultaneity_ == null) {
              Simultaneity = new global::Protos.GarviZa.TypedTimeSpan_DTO();
            }
            input.ReadMessage(Simultaneity);
            break;
          }
          case 56: {
            // Tag 56 carries field 7; a later occurrence in the same input overwrites this value.
            EnableErrorOutput = input.ReadBool();
            break;
          }
          case 64: {
            // Tag 64 carries field 8, which only this class recognises.
            EnableSimultaneity = input.ReadBool();
            break;
          }
        }
      }
    }

  }

/// <summary>
/// ==========================
///  Selector Switch DTO
/// ==========================
/// </summary>
public sealed partial class SelectorSwitch_DTO : pb::IMessage<SelectorSwitch_DTO>
    , pb::IMessage
    , global::System.IEquatable<SelectorSwitch_DTO>
    , pb::IDeepCloneable<SelectorSwitch_DTO>
    , pb::IBufferMessage
{
    /// <summary>
    /// Same per-parse factory as in SynchronizedInput_DTO, producing a fresh SelectorSwitch_DTO for
    /// each parse.
    /// </summary>
    private static readonly pb::MessageParser<SelectorSwitch_DTO> _parser = new pb::MessageParser<SelectorSwitch_DTO>(() => new SelectorSwitch_DTO());
    /// <summary>
    /// Unknown tags collect here, including tag 64, which this class has no case for.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SelectorSwitch_DTO> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 in the BlocksReflection message list; it must match this message's position there.
      get { return global::Protos.GarviZa.BlocksReflection.Descriptor.MessageTypes[3]; }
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
    public SelectorSwitch_DTO() {
    }

    /// <summary>
    /// Same deep copy as SynchronizedInput_DTO's copy constructor, covering this class's six
    /// declared fields plus unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SelectorSwitch_DTO(SelectorSwitch_DTO other) : this() {
      startupTest_ = other.startupTest_;
      filterOn_ = other.filterOn_ != null ? other.filterOn_.Clone() : null;
      filterOff_ = other.filterOff_ != null ? other.filterOff_.Clone() : null;
      requireAllZero_ = other.requireAllZero_ != null ? other.requireAllZero_.Clone() : null;
      simultaneity_ = other.simultaneity_ != null ? other.simultaneity_.Clone() : null;
      enableErrorOutput_ = other.enableErrorOutput_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SelectorSwitch_DTO Clone() {
      // Deep copy through the copy constructor above.
      return new SelectorSwitch_DTO(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static partial class Types {
      /// <summary>
      /// SingleNo is 0, so a proto3 field of this type that is absent reads as SingleNo. The
      /// OriginalName attributes keep the .proto spellings that JSON formatting and reflection use.
      /// </summary>
      public enum SelectorSwitchType {
        [pbr::OriginalName("SELECTOR_SWITCH_TYPE_SINGLE_NO")] SingleNo = 0,
        [pbr::OriginalName("SELECTOR_SWITCH_TYPE_DOUBLE_NO")] DoubleNo = 1,
        [pbr::OriginalName("SELECTOR_SWITCH_TYPE_DOUBLE_NCNO")] DoubleNcno = 2,
      }
    }

    /// <summary>Field number for the "StartupTest" field.</summary>
    public const int StartupTestFieldNumber = 1;
    private bool startupTest_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool StartupTest {
      // False is the default here as well and is never written to the wire.
      get { return startupTest_; }
      set {
        startupTest_ = value;
      }
    }

    /// <summary>Field number for the "FilterOn" field.</summary>
    public const int FilterOnFieldNumber = 2;
    private global::Protos.GarviZa.TypedTimeSpan_DTO filterOn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO FilterOn {
      // Null means absent; the setter keeps the caller's instance rather than a copy.
      get { return filterOn_; }
      set {
        filterOn_ = value;
      }
    }

    /// <summary>Field number for the "FilterOff" field.</summary>
    public const int FilterOffFieldNumber = 3;
    private global::Protos.GarviZa.TypedTimeSpan_DTO filterOff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO FilterOff {
      // Field 3 under tag 26; null means absent.
      get { return filterOff_; }
      set {
        filterOff_ = value;
      }
    }

    /// <summary>Field number for the "RequireAllZero" field.</summary>
    public const int RequireAllZeroFieldNumber = 4;
    private global::Protos.GarviZa.TypedTimeSpan_DTO requireAllZero_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO RequireAllZero {
      // Field 4 under tag 34; null means absent.
      get { return requireAllZero_; }
      set {
        requireAllZero_ = value;
      }
    }

    /// <summary>Field number for the "Simultaneity" field.</summary>
    public const int SimultaneityFieldNumber = 5;
    private global::Protos.GarviZa.TypedTimeSpan_DTO simultaneity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO Simultaneity {
      // Field 5 under tag 42; null means absent.
      get { return simultaneity_; }
      set {
        simultaneity_ = value;
      }
    }

    /// <summary>Field number for the "EnableErrorOutput" field.</summary>
    public const int EnableErrorOutputFieldNumber = 7;
    private bool enableErrorOutput_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EnableErrorOutput {
      // Field 7 under tag 56; this is the last field this class declares.
      get { return enableErrorOutput_; }
      set {
        enableErrorOutput_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The 'as' cast makes a SynchronizedInput_DTO argument compare unequal, even when it has the
      // same field values.
      return Equals(other as SelectorSwitch_DTO);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SelectorSwitch_DTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Same ordered comparison as SynchronizedInput_DTO, over six fields and then the unknown
      // fields.
      if (StartupTest != other.StartupTest) return false;
      if (!object.Equals(FilterOn, other.FilterOn)) return false;
      if (!object.Equals(FilterOff, other.FilterOff)) return false;
      if (!object.Equals(RequireAllZero, other.RequireAllZero)) return false;
      if (!object.Equals(Simultaneity, other.Simultaneity)) return false;
      if (EnableErrorOutput != other.EnableErrorOutput) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Same XOR scheme as SynchronizedInput_DTO, so the same cancellation between two true bools
      // can occur here.
      int hash = 1;
      if (StartupTest != false) hash ^= StartupTest.GetHashCode();
      if (filterOn_ != null) hash ^= FilterOn.GetHashCode();
      if (filterOff_ != null) hash ^= FilterOff.GetHashCode();
      if (requireAllZero_ != null) hash ^= RequireAllZero.GetHashCode();
      if (simultaneity_ != null) hash ^= Simultaneity.GetHashCode();
      if (EnableErrorOutput != false) hash ^= EnableErrorOutput.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // JSON rendering for diagnostics only; it is not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The stream calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Uses the same tags as SynchronizedInput_DTO for fields 1 to 7, so data written here parses
      // into either class.
      if (StartupTest != false) {
        output.WriteRawTag(8);
        output.WriteBool(StartupTest);
      }
      if (filterOn_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(FilterOn);
      }
      if (filterOff_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(FilterOff);
      }
      if (requireAllZero_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(RequireAllZero);
      }
      if (simultaneity_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Simultaneity);
      }
      if (EnableErrorOutput != false) {
        output.WriteRawTag(56);
        output.WriteBool(EnableErrorOutput);
      }
      // Unknown fields, such as a tag 64 flag read from SynchronizedInput_DTO bytes, are written
      // back here unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo branch for branch; keep the two methods in step.
      int size = 0;
      if (StartupTest != false) {
        size += 1 + 1;
      }
      if (filterOn_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FilterOn);
      }
      if (filterOff_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FilterOff);
      }
      if (requireAllZero_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RequireAllZero);
      }
      if (simultaneity_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Simultaneity);
      }
      if (EnableErrorOutput != false) {
        // A true bool costs 2 bytes: the tag plus the varint.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SelectorSwitch_DTO other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only a true value is copied across; false in other is indistinguishable from absent.
      if (other.StartupTest != false) {
        StartupTest = other.StartupTest;
      }
      // Creates the target if absent, then merges into it instead of replacing it.
      if (other.filterOn_ != null) {
        if (filterOn_ == null) {
          FilterOn = new global::Protos.GarviZa.TypedTimeSpan_DTO();
        }
        FilterOn.MergeFrom(other.FilterOn);
      }
      if (other.filterOff_ != null) {
        if (filterOff_ == null) {
          FilterOff = new global::Protos.GarviZa.TypedTimeSpan_DTO();
        }
        FilterOff.MergeFrom(other.FilterOff);
      }
      if (other.requireAllZero_ != null) {
        if (requireAllZero_ == null) {
          RequireAllZero = new global::Protos.GarviZa.TypedTimeSpan_DTO();
        }
        RequireAllZero.MergeFrom(other.RequireAllZero);
      }
      if (other.simultaneity_ != null) {
        if (simultaneity_ == null) {
          Simultaneity = new global::Protos.GarviZa.TypedTimeSpan_DTO();
        }
        Simultaneity.MergeFrom(other.Simultaneity);
      }
      if (other.EnableErrorOutput != false) {
        EnableErrorOutput = other.EnableErrorOutput;
      }
      // Keeps unknown entries from both messages.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges into existing values rather than replacing them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Has no case for tag 64, so an EnableSimultaneity flag in SynchronizedInput_DTO bytes falls
      // to the default branch; it is kept in _unknownFields and written back out, surviving a
      // round trip through this class.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Tag 8 is field 1; a later occurrence overwrites it.
            StartupTest = input.ReadBool();
            break;
          }
          case 18: {
            // Lazy creation lets repeated occurrences of field 2 merge into one sub-message.
            if (filterOn_ == null) {
              FilterOn = new global::Protos.GarviZa.TypedTimeSpan_DTO();
            }
            input.ReadMessage(FilterOn);
            break;
          }
          case 26: {
            if (filterOff_ == null) {
              FilterOff = new global::Protos.GarviZa.TypedTimeSpan_DTO();
            }
            input.ReadMessage(FilterOff);
            break;
          }
          case 34: {
            if (requireAllZero_ == null) {
              RequireAllZero = new global::Protos.GarviZa.TypedTimeSpan_DTO();
            }
            input.ReadMessage(RequireAllZero);
            break;
          }
          case 42: {
            if (simultaneity_ == null) {
              Simultaneity = new global::Protos.GarviZa.TypedTimeSpan_DTO();
            }
            input.ReadMessage(Simultaneity);
            break;
          }
          case 56: {
            // Tag 56 is field 7, the highest tag this class handles.
            EnableErrorOutput = input.ReadBool();
            break;
          }
        }
      }
    }

  }

#endregion

}

#endregion Designer generated code
