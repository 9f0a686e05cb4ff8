/*
 * Holds two Google.Protobuf message types, ProjectSettings_DTO and ProjectFileInfo, and converts
 * them to and from the protobuf binary wire format. Each class keeps its values in private backing
 * fields behind properties. InternalWriteTo writes only the fields that differ from their default
 * value (empty string, zero, false, null or a chosen enum member). CalculateSize, GetHashCode and
 * MergeFrom skip defaults under the same tests, so the four must stay in step. InternalMergeFrom
 * reads tags in a loop and stores any tag it does not recognise in an unknown-field set, which is
 * written back out, so unknown data survives a read followed by a write.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

#region Messages
/// <summary>
/// Message with eleven fields: four strings, two ints, two Duration sub-messages, two enums and one
/// bool.
/// </summary>
public sealed class ProjectSettings_DTO : pb::IMessage<ProjectSettings_DTO>, pb::IBufferMessage {
  /// <summary>
  /// One parser is shared by every caller; its factory makes an empty instance that parsing then
  /// fills through MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<ProjectSettings_DTO> _parser = new pb::MessageParser<ProjectSettings_DTO>(() => new ProjectSettings_DTO());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in; every method that uses it checks
  /// for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<ProjectSettings_DTO> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 2 picks this message out of the file descriptor's message list; the index must match
    // the message's position in the schema, or reflection and JSON formatting will describe the
    // wrong type.
    get { return global::Protos.GarviZa.ProjectDtoReflection.Descriptor.MessageTypes[2]; }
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
  public ProjectSettings_DTO() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ProjectSettings_DTO(ProjectSettings_DTO other) : this() {
    // Strings, ints, enums and the bool are copied by assignment; strings are immutable, so
    // sharing them is harmless.
    projectName_ = other.projectName_;
    description_ = other.description_;
    userName_ = other.userName_;
    userCompany_ = other.userCompany_;
    radioChannel_ = other.radioChannel_;
    // The Duration sub-messages are cloned rather than shared, so later changes to a copy's
    // timeouts do not reach the source object.
    communicationTimeoutShort_ = other.communicationTimeoutShort_ != null ? other.communicationTimeoutShort_.Clone() : null;
    communicationTimeoutLong_ = other.communicationTimeoutLong_ != null ? other.communicationTimeoutLong_.Clone() : null;
    canBaudRate_ = other.canBaudRate_;
    target_ = other.target_;
    lastProgrammedRadioChannel_ = other.lastProgrammedRadioChannel_;
    disableRadio_ = other.disableRadio_;
    // UnknownFieldSet.Clone returns null for a null set, so a source with no unknown data yields a
    // copy with none.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ProjectSettings_DTO Clone() {
    // Clone delegates to the copy constructor above.
    return new ProjectSettings_DTO(this);
  }

  /// <summary>Field number for the "ProjectName" field.</summary>
  public const int ProjectNameFieldNumber = 1;
  /// <summary>
  /// Starts as "" rather than null, and the setter rejects null, so the Length checks in the write,
  /// size, hash and merge code never meet a null.
  /// </summary>
  private string projectName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string ProjectName {
    get { return projectName_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, so there is no way to clear this field
      // other than assigning "".
      projectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Description" field.</summary>
  public const int DescriptionFieldNumber = 2;
  private string description_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Description {
    get { return description_; }
    set {
      description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "UserName" field.</summary>
  public const int UserNameFieldNumber = 3;
  private string userName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string UserName {
    get { return userName_; }
    set {
      userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "UserCompany" field.</summary>
  public const int UserCompanyFieldNumber = 4;
  private string userCompany_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string UserCompany {
    get { return userCompany_; }
    set {
      userCompany_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "RadioChannel" field.</summary>
  public const int RadioChannelFieldNumber = 5;
  /// <summary>
  /// Zero is the default and is never written, so channel 0 cannot be told apart from an unset
  /// channel after a round trip.
  /// </summary>
  private int radioChannel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int RadioChannel {
    get { return radioChannel_; }
    set {
      radioChannel_ = value;
    }
  }

  /// <summary>Field number for the "CommunicationTimeoutShort" field.</summary>
  public const int CommunicationTimeoutShortFieldNumber = 6;
  /// <summary>
  /// Null means the field is absent. Unlike the string setters, this setter accepts null, which
  /// clears the timeout.
  /// </summary>
  private global::Protos.GarviZa.Duration communicationTimeoutShort_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Protos.GarviZa.Duration CommunicationTimeoutShort {
    get { return communicationTimeoutShort_; }
    set {
      communicationTimeoutShort_ = value;
    }
  }

  /// <summary>Field number for the "CommunicationTimeoutLong" field.</summary>
  public const int CommunicationTimeoutLongFieldNumber = 7;
  private global::Protos.GarviZa.Duration communicationTimeoutLong_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Protos.GarviZa.Duration CommunicationTimeoutLong {
    get { return communicationTimeoutLong_; }
    set {
      communicationTimeoutLong_ = value;
    }
  }

  /// <summary>Field number for the "CanBaudRate" field.</summary>
  public const int CanBaudRateFieldNumber = 8;
  /// <summary>
  /// The _125 member acts as the default: it is skipped on write, ignored by merge and left out of
  /// the hash, so it must be the enum's zero value for reads to agree.
  /// </summary>
  private global::Protos.GarviZa.CanBaudRate canBaudRate_ = global::Protos.GarviZa.CanBaudRate._125;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Protos.GarviZa.CanBaudRate CanBaudRate {
    get { return canBaudRate_; }
    set {
      canBaudRate_ = value;
    }
  }

  /// <summary>Field number for the "Target" field.</summary>
  public const int TargetFieldNumber = 9;
  /// <summary>
  /// Unspecified is treated as the default and is neither written nor merged.
  /// </summary>
  private global::Protos.GarviZa.ProjectTarget target_ = global::Protos.GarviZa.ProjectTarget.Unspecified;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Protos.GarviZa.ProjectTarget Target {
    get { return target_; }
    set {
      target_ = value;
    }
  }

  /// <summary>Field number for the "LastProgrammedRadioChannel" field.</summary>
  public const int LastProgrammedRadioChannelFieldNumber = 10;
  /// <summary>
  /// The same zero-means-absent rule as RadioChannel applies here.
  /// </summary>
  private int lastProgrammedRadioChannel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int LastProgrammedRadioChannel {
    get { return lastProgrammedRadioChannel_; }
    set {
      lastProgrammedRadioChannel_ = value;
    }
  }

  /// <summary>Field number for the "DisableRadio" field.</summary>
  public const int DisableRadioFieldNumber = 11;
  /// <summary>
  /// False is never written; only true reaches the wire.
  /// </summary>
  private bool disableRadio_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool DisableRadio {
    get { return disableRadio_; }
    set {
      disableRadio_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast yields null for any other type, and the typed Equals returns false for null.
    return Equals(other as ProjectSettings_DTO);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(ProjectSettings_DTO other) {
    // Null check first, then a reference shortcut that skips the field-by-field comparison.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String != compares by value, not by reference.
    if (ProjectName != other.ProjectName) return false;
    if (Description != other.Description) return false;
    if (UserName != other.UserName) return false;
    if (UserCompany != other.UserCompany) return false;
    if (RadioChannel != other.RadioChannel) return false;
    // object.Equals is true when both sides are null, false when only one is, and otherwise defers
    // to Duration.Equals.
    if (!object.Equals(CommunicationTimeoutShort, other.CommunicationTimeoutShort)) return false;
    if (!object.Equals(CommunicationTimeoutLong, other.CommunicationTimeoutLong)) return false;
    if (CanBaudRate != other.CanBaudRate) return false;
    if (Target != other.Target) return false;
    if (LastProgrammedRadioChannel != other.LastProgrammedRadioChannel) return false;
    if (DisableRadio != other.DisableRadio) return false;
    // Unknown fields take part in equality, so two messages that differ only in unrecognised data
    // are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that is not at its default. Fields at their
    // default add nothing, which matches Equals.
    int hash = 1;
    if (ProjectName.Length != 0) hash ^= ProjectName.GetHashCode();
    if (Description.Length != 0) hash ^= Description.GetHashCode();
    if (UserName.Length != 0) hash ^= UserName.GetHashCode();
    if (UserCompany.Length != 0) hash ^= UserCompany.GetHashCode();
    if (RadioChannel != 0) hash ^= RadioChannel.GetHashCode();
    // The backing field is tested rather than the property, although the two are the same here.
    if (communicationTimeoutShort_ != null) hash ^= CommunicationTimeoutShort.GetHashCode();
    if (communicationTimeoutLong_ != null) hash ^= CommunicationTimeoutLong.GetHashCode();
    if (CanBaudRate != global::Protos.GarviZa.CanBaudRate._125) hash ^= CanBaudRate.GetHashCode();
    if (Target != global::Protos.GarviZa.ProjectTarget.Unspecified) hash ^= Target.GetHashCode();
    if (LastProgrammedRadioChannel != 0) hash ^= LastProgrammedRadioChannel.GetHashCode();
    if (DisableRadio != false) hash ^= DisableRadio.GetHashCode();
    if (_unknownFields != null) {
      // Unknown data changes the hash, consistent with Equals comparing it.
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Produces a JSON rendering for logs and debugging, not a format meant to be parsed back.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo through the IBufferMessage interface.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag byte is (field number << 3) | wire type. For ProjectName, 10 = 1<<3 | 2, where 2
    // marks a length-prefixed string. Fields are written in ascending field-number order.
    if (ProjectName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ProjectName);
    }
    if (Description.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Description);
    }
    if (UserName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(UserName);
    }
    if (UserCompany.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(UserCompany);
    }
    if (RadioChannel != 0) {
      // 40 = 5<<3 | 0, a varint. A negative int32 takes ten bytes as a varint.
      output.WriteRawTag(40);
      output.WriteInt32(RadioChannel);
    }
    if (communicationTimeoutShort_ != null) {
      // 50 = 6<<3 | 2: the nested Duration is written with a length prefix, followed by its own
      // encoded fields.
      output.WriteRawTag(50);
      output.WriteMessage(CommunicationTimeoutShort);
    }
    if (communicationTimeoutLong_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(CommunicationTimeoutLong);
    }
    if (CanBaudRate != global::Protos.GarviZa.CanBaudRate._125) {
      // 64 = 8<<3 | 0. The enum is written as its integer value, so renumbering enum members
      // changes the meaning of stored data.
      output.WriteRawTag(64);
      output.WriteEnum((int) CanBaudRate);
    }
    if (Target != global::Protos.GarviZa.ProjectTarget.Unspecified) {
      // 72 = 9<<3 | 0, again an enum written as a varint.
      output.WriteRawTag(72);
      output.WriteEnum((int) Target);
    }
    if (LastProgrammedRadioChannel != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(LastProgrammedRadioChannel);
    }
    if (DisableRadio != false) {
      // 88 = 11<<3 | 0. The bool is one varint byte, and only true is written.
      output.WriteRawTag(88);
      output.WriteBool(DisableRadio);
    }
    if (_unknownFields != null) {
      // Unknown fields are appended after all known fields, in the order they were read.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // The tests here mirror InternalWriteTo exactly. Each tag costs one byte because every field
    // number is at most 15, so each tag value is below 128. Example: ProjectName "abc" costs 1 tag
    // + 1 length + 3 bytes = 5.
    int size = 0;
    if (ProjectName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectName);
    }
    if (Description.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
    }
    if (UserName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
    }
    if (UserCompany.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UserCompany);
    }
    if (RadioChannel != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RadioChannel);
    }
    if (communicationTimeoutShort_ != null) {
      // ComputeMessageSize counts the nested message's length prefix as well as its body.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommunicationTimeoutShort);
    }
    if (communicationTimeoutLong_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommunicationTimeoutLong);
    }
    if (CanBaudRate != global::Protos.GarviZa.CanBaudRate._125) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CanBaudRate);
    }
    if (Target != global::Protos.GarviZa.ProjectTarget.Unspecified) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Target);
    }
    if (LastProgrammedRadioChannel != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastProgrammedRadioChannel);
    }
    if (DisableRadio != false) {
      // A true bool is one tag byte plus one value byte.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      // The unknown set reports its own encoded size, tags included.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(ProjectSettings_DTO other) {
    // Merging null does nothing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite. A merge can therefore never reset a field to "", 0, false
    // or the enum default; to clear a field, assign it directly.
    if (other.ProjectName.Length != 0) {
      ProjectName = other.ProjectName;
    }
    if (other.Description.Length != 0) {
      Description = other.Description;
    }
    if (other.UserName.Length != 0) {
      UserName = other.UserName;
    }
    if (other.UserCompany.Length != 0) {
      UserCompany = other.UserCompany;
    }
    if (other.RadioChannel != 0) {
      RadioChannel = other.RadioChannel;
    }
    // A sub-message is merged field by field into the existing Duration rather than replaced. One
    // is created first when this side has none.
    if (other.communicationTimeoutShort_ != null) {
      if (communicationTimeoutShort_ == null) {
        CommunicationTimeoutShort = new global::Protos.GarviZa.Duration();
      }
      CommunicationTimeoutShort.MergeFrom(other.CommunicationTimeoutShort);
    }
    if (other.communicationTimeoutLong_ != null) {
      if (communicationTimeoutLong_ == null) {
        CommunicationTimeoutLong = new global::Protos.GarviZa.Duration();
      }
      CommunicationTimeoutLong.MergeFrom(other.CommunicationTimeoutLong);
    }
    // The same default test as on write: only a non-_125 value overwrites.
    if (other.CanBaudRate != global::Protos.GarviZa.CanBaudRate._125) {
      CanBaudRate = other.CanBaudRate;
    }
    if (other.Target != global::Protos.GarviZa.ProjectTarget.Unspecified) {
      Target = other.Target;
    }
    if (other.LastProgrammedRadioChannel != 0) {
      LastProgrammedRadioChannel = other.LastProgrammedRadioChannel;
    }
    if (other.DisableRadio != false) {
      DisableRadio = other.DisableRadio;
    }
    // Unknown fields from the other message are added to this one's set, which is created when
    // absent.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Routes to InternalMergeFrom through the IBufferMessage interface; existing values are kept
    // unless the input overwrites them.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length-limited sub-message,
    // which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // An unrecognised tag is stored, not dropped. This includes a known field number
          // arriving with an unexpected wire type, because its tag value differs from the case
          // labels.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a field appears more than once, the last value read wins. The string setter cannot
          // receive null here.
          ProjectName = input.ReadString();
          break;
        }
        case 18: {
          Description = input.ReadString();
          break;
        }
        case 26: {
          UserName = input.ReadString();
          break;
        }
        case 34: {
          UserCompany = input.ReadString();
          break;
        }
        case 40: {
          RadioChannel = input.ReadInt32();
          break;
        }
        case 50: {
          // Repeated occurrences of a message field merge into the same instance instead of
          // replacing it.
          if (communicationTimeoutShort_ == null) {
            CommunicationTimeoutShort = new global::Protos.GarviZa.Duration();
          }
          input.ReadMessage(CommunicationTimeoutShort);
          break;
        }
        case 58: {
          if (communicationTimeoutLong_ == null) {
            CommunicationTimeoutLong = new global::Protos.GarviZa.Duration();
          }
          input.ReadMessage(CommunicationTimeoutLong);
          break;
        }
        case 64: {
          // The cast keeps integer values that have no named enum member, so unknown enum numbers
          // survive and are written back unchanged.
          CanBaudRate = (global::Protos.GarviZa.CanBaudRate) input.ReadEnum();
          break;
        }
        case 72: {
          Target = (global::Protos.GarviZa.ProjectTarget) input.ReadEnum();
          break;
        }
        case 80: {
          LastProgrammedRadioChannel = input.ReadInt32();
          break;
        }
        case 88: {
          DisableRadio = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with four fields: an application version string, a Timestamp, a node count and an
/// unsigned checksum.
/// </summary>
public sealed class ProjectFileInfo : pb::IMessage<ProjectFileInfo>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory creates the empty instance that parsing fills.
  /// </summary>
  private static readonly pb::MessageParser<ProjectFileInfo> _parser = new pb::MessageParser<ProjectFileInfo>(() => new ProjectFileInfo());
  /// <summary>
  /// Null until unrecognised data is read or merged in.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<ProjectFileInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 3 selects this message from the same file descriptor's message list.
    get { return global::Protos.GarviZa.ProjectDtoReflection.Descriptor.MessageTypes[3]; }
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
  public ProjectFileInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ProjectFileInfo(ProjectFileInfo other) : this() {
    appVersion_ = other.appVersion_;
    // Time is cloned so the copy and the source do not share one Timestamp.
    time_ = other.time_ != null ? other.time_.Clone() : null;
    numNodes_ = other.numNodes_;
    checksum_ = other.checksum_;
    // A null unknown set is cloned to null.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ProjectFileInfo Clone() {
    return new ProjectFileInfo(this);
  }

  /// <summary>Field number for the "AppVersion" field.</summary>
  public const int AppVersionFieldNumber = 1;
  /// <summary>
  /// Defaults to "", and the setter below rejects null, so AppVersion.Length is always safe to
  /// read.
  /// </summary>
  private string appVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string AppVersion {
    get { return appVersion_; }
    set {
      appVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Time" field.</summary>
  public const int TimeFieldNumber = 2;
  /// <summary>
  /// Null means no time is stored; the setter accepts null to clear it.
  /// </summary>
  private global::Protos.GarviZa.Timestamp time_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Protos.GarviZa.Timestamp Time {
    get { return time_; }
    set {
      time_ = value;
    }
  }

  /// <summary>Field number for the "NumNodes" field.</summary>
  public const int NumNodesFieldNumber = 3;
  /// <summary>
  /// Zero is not written, so a count of 0 reads back the same as an unset count.
  /// </summary>
  private int numNodes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int NumNodes {
    get { return numNodes_; }
    set {
      numNodes_ = value;
    }
  }

  /// <summary>Field number for the "Checksum" field.</summary>
  public const int ChecksumFieldNumber = 4;
  /// <summary>
  /// An unsigned value written as a varint. A checksum of 0 is skipped and so cannot be told apart
  /// from no checksum.
  /// </summary>
  private uint checksum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint Checksum {
    get { return checksum_; }
    set {
      checksum_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // Any non-ProjectFileInfo argument, or null, compares unequal.
    return Equals(other as ProjectFileInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(ProjectFileInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (AppVersion != other.AppVersion) return false;
    // object.Equals treats two null Times as equal and defers to Timestamp.Equals otherwise.
    if (!object.Equals(Time, other.Time)) return false;
    if (NumNodes != other.NumNodes) return false;
    if (Checksum != other.Checksum) return false;
    // Unknown data is part of equality here as well.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // XORs the hashes of the non-default fields onto a seed of 1, skipping the same defaults that
    // Equals and the writer treat as absent.
    int hash = 1;
    if (AppVersion.Length != 0) hash ^= AppVersion.GetHashCode();
    if (time_ != null) hash ^= Time.GetHashCode();
    if (NumNodes != 0) hash ^= NumNodes.GetHashCode();
    if (Checksum != 0) hash ^= Checksum.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tags: 10 = 1<<3 | 2 for the string, 18 = 2<<3 | 2 for the nested Timestamp, 24 = 3<<3 | 0
    // and 32 = 4<<3 | 0 for the two varints.
    if (AppVersion.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(AppVersion);
    }
    if (time_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Time);
    }
    if (NumNodes != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(NumNodes);
    }
    if (Checksum != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(Checksum);
    }
    if (_unknownFields != null) {
      // Unknown fields follow the known ones.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Must apply the same tests as InternalWriteTo. Every tag is one byte because all field
    // numbers are below 16.
    int size = 0;
    if (AppVersion.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AppVersion);
    }
    if (time_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Time);
    }
    if (NumNodes != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumNodes);
    }
    if (Checksum != 0) {
      // The uint varint grows with magnitude: 300 takes 2 bytes, and the largest uint takes 5.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Checksum);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(ProjectFileInfo other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    if (other.AppVersion.Length != 0) {
      AppVersion = other.AppVersion;
    }
    // Time is merged into the existing Timestamp, which is created first when absent, rather than
    // replaced.
    if (other.time_ != null) {
      if (time_ == null) {
        Time = new global::Protos.GarviZa.Timestamp();
      }
      Time.MergeFrom(other.Time);
    }
    // Zero counts and checksums in the source are ignored, so a merge cannot reset them.
    if (other.NumNodes != 0) {
      NumNodes = other.NumNodes;
    }
    if (other.Checksum != 0) {
      Checksum = other.Checksum;
    }
    // Unknown fields are combined with any already held.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Routes to InternalMergeFrom through the library's raw-message reader.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Reads until ReadTag signals the end of the input with 0.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Tags this reader does not know are kept for re-serialization.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          AppVersion = input.ReadString();
          break;
        }
        case 18: {
          if (time_ == null) {
            // A repeated Time field merges into the instance already present.
            Time = new global::Protos.GarviZa.Timestamp();
          }
          input.ReadMessage(Time);
          break;
        }
        case 24: {
          NumNodes = input.ReadInt32();
          break;
        }
        case 32: {
          // Read as an unsigned varint, matching WriteUInt32 on the write side.
          Checksum = input.ReadUInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
