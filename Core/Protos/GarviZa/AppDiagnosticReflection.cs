/*
 * Builds and exposes the protobuf file descriptor that describes the four diagnostic message types
 * and ties each one to its CLR class and parser. The static constructor decodes an embedded
 * serialized descriptor and resolves it against the descriptors of two dependency files. It also
 * records, for each message, its property names and any oneof names. Message classes then reach
 * their own MessageDescriptor by indexing Descriptor.MessageTypes, so that lookup only works once
 * this static constructor has run.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  /// <summary>Holder for reflection information generated from GarviZa/app_diagnostic.proto</summary>
  public static class AppDiagnosticReflection {

    #region Descriptor
    /// <summary>
    /// Every message class reads this property to find its descriptor, so the first such read runs
    /// the static constructor below.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, in the static constructor, and never reassigned afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// This constructor reads ProjectDtoReflection.Descriptor and NodeDtoReflection.Descriptor, so
    /// those two classes are initialized before this descriptor can be built.
    /// </summary>
    static AppDiagnosticReflection() {
      // The concatenated Base64 text decodes to the serialized descriptor bytes; if it is
      // malformed, FromBase64String throws inside type initialization, and every later access to
      // this class then fails.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZTaW1wbGlmaWVyTWFuYWdlci9hcHBfZGlhZ25vc3RpYy5wcm90bxIRU2lt",
            "cGxpZmllck1hbmFnZXIaI1NpbXBsaWZpZXJNYW5hZ2VyL3Byb2plY3RfZHRv",
            "LnByb3RvGiBTaW1wbGlmaWVyTWFuYWdlci9ub2RlX2R0by5wcm90byLJAgoX",
            "QXBwRGlhZ25vc3RpY1JlcG9ydF9EVE8SRAoIbWV0YWRhdGEYASABKAsyMi5T",
            "aW1wbGlmaWVyTWFuYWdlci5BcHBEaWFnbm9zdGljUmVwb3J0TWV0YURhdGFf",
            "RFRPEhEKCWxhc3RfbG9ncxgCIAMoCRITCgthcHBfbWVzc2FnZRgDIAEoCRJC",
            "ChBleGNlcHRpb25fcmVwb3J0GAQgASgLMiYuU2ltcGxpZmllck1hbmFnZXIu",
            "RXhjZXB0aW9uUmVwb3J0X0RUT0gAEkYKEmNvbXBpbGF0aW9uX3JlcG9ydBgG",
            "IAEoCzIoLlNpbXBsaWZpZXJNYW5hZ2VyLkNvbXBpbGF0aW9uUmVwb3J0X0RU",
            "T0gAEioKDHByb2plY3RfZmlsZRgFIAEoCzIULnByb2plY3QuUHJvamVjdF9E",
            "VE9CCAoGcmVwb3J0IskBCh9BcHBEaWFnbm9zdGljUmVwb3J0TWV0YURhdGFf",
            "RFRPEhMKC2FwcF92ZXJzaW9uGAEgASgJEhcKD3JlbGVhc2VfY2hhbm5lbBgC",
            "IAEoCRIWCg50aW1lX3V0Y190aWNrcxgDIAEoAxIiChp0aW1lX3pvbmVfdXRj",
            "X29mZnNldF90aWNrcxgEIAEoAxIMCgRndWlkGAYgASgJEhEKCXVzZXJfZ3Vp",
            "ZBgHIAEoCRIbChNhcHBfYWN0aXZhdGlvbl9jb2RlGAggASgDIqUBChNFeGNl",
            "cHRpb25SZXBvcnRfRFRPEkQKCG1ldGFkYXRhGAEgASgLMjIuU2ltcGxpZmll",
            "ck1hbmFnZXIuQXBwRGlhZ25vc3RpY1JlcG9ydE1ldGFEYXRhX0RUTxIRCgll",
            "eGNlcHRpb24YAiABKAkSDwoHY3Jhc2hlZBgDIAEoCBIeChZhcHBfdGltZV9y",
            "dW5uaW5nX3RpY2tzGAUgASgDSgQIBBAFInoKFUNvbXBpbGF0aW9uUmVwb3J0",
            "X0RUTxIOCgZmYWlsZWQYASABKAgSGAoQY29tcGlsZXJfc3RkX291dBgCIAEo",
            "CRIYChBjb21waWxlcl9lcnJfb3V0GAMgASgJEh0KFWNvbXBpbGVyX2Z1bGxf",
            "dmVyc2lvbhgEIAEoCUIbqgIYUHJvdG9zLlNpbXBsaWZpZXJNYW5hZ2VyYgZw",
            "cm90bzM="));
      // The GeneratedClrTypeInfo entries are paired with the descriptor's messages by position,
      // and AppDiagnosticReport_DTO relies on this by reading MessageTypes[0]. Each entry lists
      // property names in field order, and only the first entry names a oneof ("Report"). The
      // outer nulls mean this file declares no top-level enums or extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Protos.GarviZa.ProjectDtoReflection.Descriptor, global::Protos.GarviZa.NodeDtoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.AppDiagnosticReport_DTO), global::Protos.GarviZa.AppDiagnosticReport_DTO.Parser, new[]{ "Metadata", "LastLogs", "AppMessage", "ExceptionReport", "CompilationReport", "ProjectFile" }, new[]{ "Report" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.AppDiagnosticReportMetaData_DTO), global::Protos.GarviZa.AppDiagnosticReportMetaData_DTO.Parser, new[]{ "AppVersion", "ReleaseChannel", "TimeUtcTicks", "TimeZoneUtcOffsetTicks", "Guid", "UserGuid", "AppActivationCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.ExceptionReport_DTO), global::Protos.GarviZa.ExceptionReport_DTO.Parser, new[]{ "Metadata", "Exception", "Crashed", "AppTimeRunningTicks" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.CompilationReport_DTO), global::Protos.GarviZa.CompilationReport_DTO.Parser, new[]{ "Failed", "CompilerStdOut", "CompilerErrOut", "CompilerFullVersion" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
