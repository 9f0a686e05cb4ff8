/*
 * Defines two protocol buffer message types with Google.Protobuf: InputBase_DTO, which holds a
 * startup flag, four time-span settings, a list of input pins, an error-output flag and a pin
 * collection, and InputBlock_DTO, which holds only a pin collection. Each type reads and writes
 * the protobuf binary wire format. WriteTo and MergeFrom(CodedInputStream) pass the stream to the
 * library, which calls back into InternalWriteTo and InternalMergeFrom on the same object.
 * CalculateSize has to agree byte for byte with what InternalWriteTo emits, because length
 * prefixes are built from it. The static Descriptor properties look up each type by its position
 * in the BlocksReflection file descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  #region Messages
  public sealed partial class InputBase_DTO : pb::IMessage<InputBase_DTO>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not match. It stays null until one
    /// appears, is written back after the known fields and takes part in Equals and GetHashCode, so
    /// data carrying extra fields survives a parse and write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Parser shared by all callers; it creates an empty instance through the factory in _parser
    /// and fills it through InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<InputBase_DTO> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is this message's position in the file descriptor's message list. It must stay
      // aligned with that list, where InputBlock_DTO is index 1.
      get { return global::Protos.GarviZa.BlocksReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Readonly and never null, so Pins can be used without a null check. An empty list means no
    /// pins, and nothing is written for it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protos.GarviZa.InputPin_DTO> pins_ = new pbc::RepeatedField<global::Protos.GarviZa.InputPin_DTO>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public InputBase_DTO() {
      OnConstruction();
    }

    partial void OnConstruction();

    /// <summary>
    /// Copy constructor: booleans are copied by value and each non-null submessage is cloned, so
    /// the copy and the source do not share mutable children. Null submessages stay null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public InputBase_DTO(InputBase_DTO other) : this() {
      startupTest_ = other.startupTest_;
      filterOn_ = other.filterOn_ != null ? other.filterOn_.Clone() : null;
      filterOff_ = other.filterOff_ != null ? other.filterOff_.Clone() : null;
      requireAllZero_ = other.requireAllZero_ != null ? other.requireAllZero_.Clone() : null;
      simultaneity_ = other.simultaneity_ != null ? other.simultaneity_.Clone() : null;
      // A readonly field may be assigned here because this runs inside a constructor. The clone
      // gives the copy its own list, so adding pins to one instance does not change the other.
      pins_ = other.pins_.Clone();
      enableErrorOutput_ = other.enableErrorOutput_;
      pinCollection_ = other.pinCollection_ != null ? other.pinCollection_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public InputBase_DTO Clone() {
      return new InputBase_DTO(this);
    }

    /// <summary>Field number for the "startupTest" field.</summary>
    public const int StartupTestFieldNumber = 1;
    /// <summary>
    /// A proto3 scalar with no presence tracking: false is both the default and "unset". It is
    /// therefore never written, and in MergeFrom a false value never overrides true.
    /// </summary>
    private bool startupTest_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool StartupTest {
      get { return startupTest_; }
      set {
        startupTest_ = value;
      }
    }

    /// <summary>Field number for the "filterOn" field.</summary>
    public const int FilterOnFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent. Any non-null instance, even an empty one, is written with
    /// tag 18 and so counts as present after a round trip.
    /// </summary>
    private global::Protos.GarviZa.TypedTimeSpan_DTO filterOn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO FilterOn {
      get { return filterOn_; }
      set {
        filterOn_ = value;
      }
    }

    /// <summary>Field number for the "filterOff" field.</summary>
    public const int FilterOffFieldNumber = 3;
    private global::Protos.GarviZa.TypedTimeSpan_DTO filterOff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO FilterOff {
      get { return filterOff_; }
      set {
        filterOff_ = value;
      }
    }

    /// <summary>Field number for the "requireAllZero" field.</summary>
    public const int RequireAllZeroFieldNumber = 4;
    private global::Protos.GarviZa.TypedTimeSpan_DTO requireAllZero_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO RequireAllZero {
      get { return requireAllZero_; }
      set {
        requireAllZero_ = value;
      }
    }

    /// <summary>Field number for the "simultaneity" field.</summary>
    public const int SimultaneityFieldNumber = 5;
    private global::Protos.GarviZa.TypedTimeSpan_DTO simultaneity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.TypedTimeSpan_DTO Simultaneity {
      get { return simultaneity_; }
      set {
        simultaneity_ = value;
      }
    }

    /// <summary>Field number for the "pins" field.</summary>
    public const int PinsFieldNumber = 6;
    /// <summary>
    /// There is no setter; callers change the returned list in place instead of replacing it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Protos.GarviZa.InputPin_DTO> Pins {
      get { return pins_; }
    }

    /// <summary>Field number for the "enableErrorOutput" field.</summary>
    public const int EnableErrorOutputFieldNumber = 7;
    private bool enableErrorOutput_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EnableErrorOutput {
      get { return enableErrorOutput_; }
      set {
        enableErrorOutput_ = value;
      }
    }

    /// <summary>Field number for the "pinCollection" field.</summary>
    public const int PinCollectionFieldNumber = 8;
    private global::Protos.GarviZa.PinCollection_DTO pinCollection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.PinCollection_DTO PinCollection {
      get { return pinCollection_; }
      set {
        pinCollection_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as InputBase_DTO);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(InputBase_DTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (StartupTest != other.StartupTest) return false;
      if (!object.Equals(FilterOn, other.FilterOn)) return false;
      if (!object.Equals(FilterOff, other.FilterOff)) return false;
      if (!object.Equals(RequireAllZero, other.RequireAllZero)) return false;
      if (!object.Equals(Simultaneity, other.Simultaneity)) return false;
      if(!pins_.Equals(other.pins_)) return false;
      if (EnableErrorOutput != other.EnableErrorOutput) return false;
      if (!object.Equals(PinCollection, other.PinCollection)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (StartupTest != false) hash ^= StartupTest.GetHashCode();
      if (filterOn_ != null) hash ^= FilterOn.GetHashCode();
      if (filterOff_ != null) hash ^= FilterOff.GetHashCode();
      if (requireAllZero_ != null) hash ^= RequireAllZero.GetHashCode();
      if (simultaneity_ != null) hash ^= Simultaneity.GetHashCode();
      hash ^= pins_.GetHashCode();
      if (EnableErrorOutput != false) hash ^= EnableErrorOutput.GetHashCode();
      if (pinCollection_ != null) hash ^= PinCollection.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON-style diagnostic text for logging and debugging; it is not meant for data
      // exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes the fields without an outer length prefix; the library calls back into
      // InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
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
      // Writes each pin as its own tag 50 entry followed by a length-prefixed message. An empty
      // list writes nothing.
      pins_.WriteTo(ref output, _repeated_pins_codec);
      if (EnableErrorOutput != false) {
        output.WriteRawTag(56);
        output.WriteBool(EnableErrorOutput);
      }
      if (pinCollection_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(PinCollection);
      }
      // Unknown fields are appended after all known fields, in the form they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (StartupTest != false) {
        // One tag byte plus one byte for the bool's varint, so a true flag adds 2.
        size += 1 + 1;
      }
      if (filterOn_ != null) {
        // ComputeMessageSize counts the length prefix as well as the body. For example, a 5-byte
        // FilterOn body costs 1 tag + 1 length + 5 = 7 bytes.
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
      // Sums the tag, length prefix and body of every pin, using the same codec as the write path.
      size += pins_.CalculateSize(_repeated_pins_codec);
      if (EnableErrorOutput != false) {
        size += 1 + 1;
      }
      if (pinCollection_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PinCollection);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(InputBase_DTO other) {
      if (other == null) {
        return;
      }
      if (other.StartupTest != false) {
        StartupTest = other.StartupTest;
      }
      if (other.filterOn_ != null) {
        // An empty target is created first and the incoming data is merged into it, so the other
        // message's instance is never stored here.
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
      // Appends rather than replaces: merging a message with 3 pins into one with 2 leaves 5.
      pins_.Add(other.pins_);
      if (other.EnableErrorOutput != false) {
        EnableErrorOutput = other.EnableErrorOutput;
      }
      if (other.pinCollection_ != null) {
        if (pinCollection_ == null) {
          PinCollection = new global::Protos.GarviZa.PinCollection_DTO();
        }
        PinCollection.MergeFrom(other.PinCollection);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses from the stream through the library, which calls InternalMergeFrom. Existing values
      // are merged into, not cleared first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed, including a known field number sent with a different wire type,
          // goes into _unknownFields rather than being dropped.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            StartupTest = input.ReadBool();
            break;
          }
          case 18: {
            // If this field occurs more than once, each later occurrence merges into the existing
            // instance instead of replacing it.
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
          case 50: {
            // Each occurrence of tag 50 adds pins in wire order, so several occurrences accumulate
            // rather than overwrite.
            pins_.AddEntriesFrom(ref input, _repeated_pins_codec);
            break;
          }
          // A later occurrence of tag 56 overwrites an earlier one, so the last value on the wire
          // wins.
          case 56: {
            EnableErrorOutput = input.ReadBool();
            break;
          }
          case 66: {
            if (pinCollection_ == null) {
              PinCollection = new global::Protos.GarviZa.PinCollection_DTO();
            }
            input.ReadMessage(PinCollection);
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory returns a fresh empty instance for every parse, so parsed messages never share
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<InputBase_DTO> _parser = new pb::MessageParser<InputBase_DTO>(() => new InputBase_DTO());
    /// <summary>
    /// Used by both the write and parse paths for pins. Its tag must equal (6 &lt;&lt; 3) | 2 = 50,
    /// the wire tag for PinsFieldNumber with length-delimited entries.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protos.GarviZa.InputPin_DTO> _repeated_pins_codec
        = pb::FieldCodec.ForMessage(50, global::Protos.GarviZa.InputPin_DTO.Parser);
  }

  public sealed partial class InputBlock_DTO : pb::IMessage<InputBlock_DTO>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Same role as in InputBase_DTO: it keeps unmatched wire fields so they are written back and
    /// compared.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<InputBlock_DTO> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is this type's position, directly after InputBase_DTO, in the file descriptor's
      // message list.
      get { return global::Protos.GarviZa.BlocksReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public InputBlock_DTO() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public InputBlock_DTO(InputBlock_DTO other) : this() {
      pinCollection_ = other.pinCollection_ != null ? other.pinCollection_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public InputBlock_DTO Clone() {
      return new InputBlock_DTO(this);
    }

    /// <summary>Field number for the "pinCollection" field.</summary>
    public const int PinCollectionFieldNumber = 1;
    private global::Protos.GarviZa.PinCollection_DTO pinCollection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.PinCollection_DTO PinCollection {
      get { return pinCollection_; }
      set {
        pinCollection_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as InputBlock_DTO);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(InputBlock_DTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(PinCollection, other.PinCollection)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (pinCollection_ != null) hash ^= PinCollection.GetHashCode();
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
      if (pinCollection_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(PinCollection);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (pinCollection_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PinCollection);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(InputBlock_DTO other) {
      if (other == null) {
        return;
      }
      if (other.pinCollection_ != null) {
        if (pinCollection_ == null) {
          PinCollection = new global::Protos.GarviZa.PinCollection_DTO();
        }
        PinCollection.MergeFrom(other.PinCollection);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Repeated tag 10 entries merge into one collection instead of the last replacing the
            // rest.
            if (pinCollection_ == null) {
              PinCollection = new global::Protos.GarviZa.PinCollection_DTO();
            }
            input.ReadMessage(PinCollection);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Parser factory producing empty InputBlock_DTO instances for Parser to fill.
    /// </summary>
    private static readonly pb::MessageParser<InputBlock_DTO> _parser = new pb::MessageParser<InputBlock_DTO>(() => new InputBlock_DTO());
  }

  #endregion

}

#endregion Designer generated code
