/*
 * Holds one diagnostic report: optional metadata, a list of log lines, a message string, an
 * optional project payload, and at most one of two report kinds that share a single oneof slot
 * (report_ tracked by reportCase_). Parsing runs from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom, which dispatches on wire tags. Writing runs from WriteTo
 * through WriteRawMessage into InternalWriteTo, and CalculateSize must account for exactly the
 * same bytes. Tags it does not recognize are kept in _unknownFields and written back out, so a
 * parse followed by a write preserves them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Protos.GarviZa {
  public sealed class AppDiagnosticReport_DTO : pb::IMessage<AppDiagnosticReport_DTO>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory gives each parse a fresh, empty instance to fill.
    /// </summary>
    private static readonly pb::MessageParser<AppDiagnosticReport_DTO> _parser = new pb::MessageParser<AppDiagnosticReport_DTO>(() => new AppDiagnosticReport_DTO());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AppDiagnosticReport_DTO> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the position of this type's entry in AppDiagnosticReflection; reordering
      // that list would make this return another message's descriptor.
      get { return global::Protos.GarviZa.AppDiagnosticReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Stays null until an unrecognized tag is parsed or merged, which is why every use checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AppDiagnosticReport_DTO() {
    }

    /// <summary>
    /// Makes a deep copy: submessages and the log list are cloned, and the string is shared because
    /// strings are immutable. The oneof is copied through its property setter, so reportCase_ is
    /// set along with report_.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AppDiagnosticReport_DTO(AppDiagnosticReport_DTO other) : this() {
      metadata_ = other.metadata_ != null ? other.metadata_.Clone() : null;
      lastLogs_ = other.lastLogs_.Clone();
      appMessage_ = other.appMessage_;
      projectFile_ = other.projectFile_ != null ? other.projectFile_.Clone() : null;
      switch (other.ReportCase) {
        case ReportOneofCase.ExceptionReport:
          ExceptionReport = other.ExceptionReport.Clone();
          break;
        case ReportOneofCase.CompilationReport:
          CompilationReport = other.CompilationReport.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AppDiagnosticReport_DTO Clone() {
      return new AppDiagnosticReport_DTO(this);
    }

    /// <summary>Field number for the "metadata" field.</summary>
    public const int MetadataFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. Unlike AppMessage, this setter accepts null without
    /// throwing.
    /// </summary>
    private global::Protos.GarviZa.AppDiagnosticReportMetaData_DTO metadata_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.AppDiagnosticReportMetaData_DTO Metadata {
      get { return metadata_; }
      set {
        metadata_ = value;
      }
    }

    /// <summary>Field number for the "last_logs" field.</summary>
    public const int LastLogsFieldNumber = 2;
    /// <summary>
    /// 18 is the wire tag for field 2 as a length-delimited value: (2 &lt;&lt; 3) | 2 = 18.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_lastLogs_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Readonly and never null; callers change its contents in place because there is no setter.
    /// </summary>
    private readonly pbc::RepeatedField<string> lastLogs_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> LastLogs {
      get { return lastLogs_; }
    }

    /// <summary>Field number for the "app_message" field.</summary>
    public const int AppMessageFieldNumber = 3;
    /// <summary>
    /// An empty string counts as unset, so it is neither written nor hashed. The setter throws if
    /// given null.
    /// </summary>
    private string appMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AppMessage {
      get { return appMessage_; }
      set {
        appMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "exception_report" field.</summary>
    public const int ExceptionReportFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.ExceptionReport_DTO ExceptionReport {
      // Returns null whenever the other oneof member is active, even though report_ then still
      // holds an object.
      get { return reportCase_ == ReportOneofCase.ExceptionReport ? (global::Protos.GarviZa.ExceptionReport_DTO) report_ : null; }
      set {
        // Assigning null clears the oneof. Assigning a value replaces any CompilationReport: after
        // setting ExceptionReport and then CompilationReport, ReportCase is CompilationReport and
        // this getter returns null.
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.ExceptionReport;
      }
    }

    /// <summary>Field number for the "compilation_report" field.</summary>
    public const int CompilationReportFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.CompilationReport_DTO CompilationReport {
      // Follows the same oneof rules as ExceptionReport, with the roles reversed.
      get { return reportCase_ == ReportOneofCase.CompilationReport ? (global::Protos.GarviZa.CompilationReport_DTO) report_ : null; }
      set {
        report_ = value;
        reportCase_ = value == null ? ReportOneofCase.None : ReportOneofCase.CompilationReport;
      }
    }

    /// <summary>Field number for the "project_file" field.</summary>
    public const int ProjectFileFieldNumber = 5;
    private global::Protos.GarviZa.Project_DTO projectFile_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Protos.GarviZa.Project_DTO ProjectFile {
      get { return projectFile_; }
      set {
        projectFile_ = value;
      }
    }

    /// <summary>
    /// Single storage slot for both oneof members; only reportCase_ tells which type it holds.
    /// </summary>
    private object report_;
    /// <summary>Enum of possible cases for the "report" oneof.</summary>
    public enum ReportOneofCase {
      /// <summary>
      /// Each enum value equals its member's field number (4 and 6), and None (0) means neither
      /// member is set.
      /// </summary>
      None = 0,
      ExceptionReport = 4,
      CompilationReport = 6,
    }
    private ReportOneofCase reportCase_ = ReportOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReportOneofCase ReportCase {
      get { return reportCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearReport() {
      // Resets both the case and the stored object, so neither typed getter returns a value
      // afterwards.
      reportCase_ = ReportOneofCase.None;
      report_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // An argument of any other type becomes null through the cast, so the comparison returns
      // false.
      return Equals(other as AppDiagnosticReport_DTO);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AppDiagnosticReport_DTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null against a non-null as unequal.
      if (!object.Equals(Metadata, other.Metadata)) return false;
      if(!lastLogs_.Equals(other.lastLogs_)) return false;
      if (AppMessage != other.AppMessage) return false;
      if (!object.Equals(ExceptionReport, other.ExceptionReport)) return false;
      if (!object.Equals(CompilationReport, other.CompilationReport)) return false;
      if (!object.Equals(ProjectFile, other.ProjectFile)) return false;
      if (ReportCase != other.ReportCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each set field. Unset fields are skipped in the same
      // way they are skipped when writing, so equal messages produce equal hashes.
      int hash = 1;
      if (metadata_ != null) hash ^= Metadata.GetHashCode();
      hash ^= lastLogs_.GetHashCode();
      if (AppMessage.Length != 0) hash ^= AppMessage.GetHashCode();
      if (reportCase_ == ReportOneofCase.ExceptionReport) hash ^= ExceptionReport.GetHashCode();
      if (reportCase_ == ReportOneofCase.CompilationReport) hash ^= CompilationReport.GetHashCode();
      if (projectFile_ != null) hash ^= ProjectFile.GetHashCode();
      hash ^= (int) reportCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces a JSON-style rendering for display and debugging; it is not the binary wire
      // format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo through the buffer-based write path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags are (field << 3) | 2, giving 10, 26, 34, 42 and 50 for fields 1, 3, 4, 5 and 6.
      // Fields are written in field-number order, so project_file (5) goes out before
      // compilation_report (6).
      if (metadata_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Metadata);
      }
      // Writes each log line with its own tag 18; an empty list contributes no bytes.
      lastLogs_.WriteTo(ref output, _repeated_lastLogs_codec);
      if (AppMessage.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(AppMessage);
      }
      if (reportCase_ == ReportOneofCase.ExceptionReport) {
        output.WriteRawTag(34);
        output.WriteMessage(ExceptionReport);
      }
      if (projectFile_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(ProjectFile);
      }
      if (reportCase_ == ReportOneofCase.CompilationReport) {
        output.WriteRawTag(50);
        output.WriteMessage(CompilationReport);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Every tag here is below 128 and fits in one varint byte, hence the "1 +" per field.
      // ComputeMessageSize already includes the length prefix, so each term matches what
      // InternalWriteTo emits.
      int size = 0;
      if (metadata_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Metadata);
      }
      size += lastLogs_.CalculateSize(_repeated_lastLogs_codec);
      if (AppMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AppMessage);
      }
      if (reportCase_ == ReportOneofCase.ExceptionReport) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExceptionReport);
      }
      if (reportCase_ == ReportOneofCase.CompilationReport) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CompilationReport);
      }
      if (projectFile_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ProjectFile);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AppDiagnosticReport_DTO other) {
      // Merging from null is a no-op.
      if (other == null) {
        return;
      }
      // Submessages are merged field by field rather than replaced; an empty target instance is
      // created first when needed.
      if (other.metadata_ != null) {
        if (metadata_ == null) {
          Metadata = new global::Protos.GarviZa.AppDiagnosticReportMetaData_DTO();
        }
        Metadata.MergeFrom(other.Metadata);
      }
      // Log lines are appended: merging a report with 2 lines into one with 3 leaves 5.
      lastLogs_.Add(other.lastLogs_);
      // An empty string in the source does not overwrite a value already set here.
      if (other.AppMessage.Length != 0) {
        AppMessage = other.AppMessage;
      }
      if (other.projectFile_ != null) {
        if (projectFile_ == null) {
          ProjectFile = new global::Protos.GarviZa.Project_DTO();
        }
        ProjectFile.MergeFrom(other.ProjectFile);
      }
      // If this message holds a CompilationReport and the source holds an ExceptionReport, the
      // ExceptionReport getter returns null here. A new ExceptionReport is then created, and its
      // setter switches the case, which drops the CompilationReport.
      switch (other.ReportCase) {
        case ReportOneofCase.ExceptionReport:
          if (ExceptionReport == null) {
            ExceptionReport = new global::Protos.GarviZa.ExceptionReport_DTO();
          }
          ExceptionReport.MergeFrom(other.ExceptionReport);
          break;
        case ReportOneofCase.CompilationReport:
          if (CompilationReport == null) {
            CompilationReport = new global::Protos.GarviZa.CompilationReport_DTO();
          }
          CompilationReport.MergeFrom(other.CompilationReport);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsed data is merged into the current contents; existing fields are not reset first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are stored so they survive the next write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If field 1 appears more than once, the occurrences are merged into the same metadata
          // instance.
          case 10: {
            if (metadata_ == null) {
              Metadata = new global::Protos.GarviZa.AppDiagnosticReportMetaData_DTO();
            }
            input.ReadMessage(Metadata);
            break;
          }
          case 18: {
            // Appends the parsed entries to the existing list.
            lastLogs_.AddEntriesFrom(ref input, _repeated_lastLogs_codec);
            break;
          }
          case 26: {
            AppMessage = input.ReadString();
            break;
          }
          case 34: {
            // When ExceptionReport is already active, its contents are copied in first so repeated
            // occurrences combine. Otherwise any CompilationReport is discarded when the setter
            // switches the case.
            global::Protos.GarviZa.ExceptionReport_DTO subBuilder = new global::Protos.GarviZa.ExceptionReport_DTO();
            if (reportCase_ == ReportOneofCase.ExceptionReport) {
              subBuilder.MergeFrom(ExceptionReport);
            }
            input.ReadMessage(subBuilder);
            ExceptionReport = subBuilder;
            break;
          }
          case 42: {
            // Like metadata, repeated occurrences of field 5 merge into one Project_DTO instance.
            if (projectFile_ == null) {
              ProjectFile = new global::Protos.GarviZa.Project_DTO();
            }
            input.ReadMessage(ProjectFile);
            break;
          }
          case 50: {
            // Mirrors case 34 for field 6, replacing any active ExceptionReport.
            global::Protos.GarviZa.CompilationReport_DTO subBuilder = new global::Protos.GarviZa.CompilationReport_DTO();
            if (reportCase_ == ReportOneofCase.CompilationReport) {
              subBuilder.MergeFrom(CompilationReport);
            }
            input.ReadMessage(subBuilder);
            CompilationReport = subBuilder;
            break;
          }
        }
      }
    }

  }

}
#endregion
#endregion Designer generated code
