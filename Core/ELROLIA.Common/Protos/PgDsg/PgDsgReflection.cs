/*
 * Exposes the descriptor for the pg_dsg schema in package dsg and builds it once in the static
 * constructor. The schema defines two enums, DataType and LogLevel, and twelve message types.
 * These cover member definitions, compounds, commands, constants, units, enums, bit definitions,
 * log messages and error definitions, with DsgOutput as the message that holds lists of each. Each
 * type is tied to its C# class, parser and property names here, so protobuf reflection and parsing
 * of these messages depend on this class being initialized first.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ELROLIA.Common.Protos.PgDsg {
  /// <summary>Holder for reflection information generated from Protos/pg_dsg.proto</summary>
  public static class PgDsgReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/pg_dsg.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor; because C# runs that constructor before
      // any static member is first used, callers never see it unset.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, in the static constructor; if that constructor throws, every later
    /// access to this class fails with a TypeInitializationException instead of returning null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this static constructor at most once and blocks other threads until it
    /// finishes, so the descriptor is built a single time even under concurrent first access.
    /// </summary>
    static PgDsgReflection() {
      // The string literals are joined into one Base64 text before decoding, so how the text is
      // split across lines does not matter; a malformed character would throw FormatException here
      // and make the whole type unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNQcm90b3MvcGdfZHNnLnByb3RvEgNkc2ciyAIKCU1lbWJlckRlZhIfCghk",
            "YXRhX3R5cBgBIAEoDjINLmRzZy5EYXRhVHlwZRIQCgh2YXJfbmFtZRgCIAEo",
            "CRIQCghiaXRfYWRkchgDIAEoBRIVCg1iaXRfdW5pdF9zaXplGAQgASgFEhYK",
            "DmJpdF90b3RhbF9zaXplGAUgASgFEg0KBWFycmF5GAYgAygFEhAKCGNvbXBv",
            "dW5kGAcgASgJEiEKCWZ1bmNfYXJncxgIIAMoCzIOLmRzZy5NZW1iZXJEZWYS",
            "JwoPcHRyX29yX2Z1bmNfcmV0GAkgASgLMg4uZHNnLk1lbWJlckRlZhINCgV2",
            "YWx1ZRgKIAEoBRILCgNkb2MYCyABKAkSDAoEdW5pdBgMIAEoCRINCgVzY2Fs",
            "ZRgNIAEoARIVCg1kZWZhdWx0X3ZhbHVlGBAgASgJSgQIDhAPSgQIDxAQIo8B",
            "CghDb21wb3VuZBIfCghkYXRhX3R5cBgBIAEoDjINLmRzZy5EYXRhVHlwZRIM",
            "CgRuYW1lGAIgASgJEh8KB21lbWJlcnMYAyADKAsyDi5kc2cuTWVtYmVyRGVm",
            "Eg4KBnBhY2tlZBgEIAEoCBIQCghiaXRfc2l6ZRgFIAEoBRIRCgliaXRfYWxp",
            "Z24YBiABKAUijAEKCEphYnVzQ21kEg4KBmNtZF9pZBgBIAEoBRIUCgxyZXFf",
            "ZXh0ZW5kZWQYAiABKAgSFAoMYW5zX2V4dGVuZGVkGAMgASgIEgwKBG5hbWUY",
            "BCABKAkSGgoDcmVxGAUgASgLMg0uZHNnLkNvbXBvdW5kEhoKA2FucxgGIAEo",
            "CzINLmRzZy5Db21wb3VuZCIkCgVDb25zdBIMCgRuYW1lGAEgASgJEg0KBXZh",
            "bHVlGAIgASgDIhQKBFVuaXQSDAoEbmFtZRgBIAEoCSInCghFbnVtSXRlbRIM",
            "CgRuYW1lGAEgASgJEg0KBXZhbHVlGAIgASgDIlMKBEVudW0SHwoIZGF0YV90",
            "eXAYASABKA4yDS5kc2cuRGF0YVR5cGUSDAoEbmFtZRgCIAEoCRIcCgVpdGVt",
            "cxgDIAMoCzINLmRzZy5FbnVtSXRlbSIrCgpCaXREZWZJdGVtEgwKBG5hbWUY",
            "ASABKAkSDwoHYml0X2lkeBgCIAEoBSJXCgZCaXREZWYSHwoIZGF0YV90eXAY",
            "ASABKA4yDS5kc2cuRGF0YVR5cGUSDAoEbmFtZRgCIAEoCRIeCgVpdGVtcxgD",
            "IAMoCzIPLmRzZy5CaXREZWZJdGVtIusBCgdRTG9nTXNnEgwKBG5hbWUYASAB",
            "KAkSDgoGY21kX2lkGAIgASgNEhcKD2ZpbHRlcl9jYXRlZ29yeRgEIAEoDRIc",
            "CgVhcmdzMRgFIAEoCzINLmRzZy5Db21wb3VuZBIcCgVhcmdzMhgGIAEoCzIN",
            "LmRzZy5Db21wb3VuZBISCgpmb3JtYXRfc3RyGAcgASgJEiQKDWFyZ3NfY29t",
            "YmluZWQYCCABKAsyDS5kc2cuQ29tcG91bmQSHAoFbGV2ZWwYCSABKA4yDS5k",
            "c2cuTG9nTGV2ZWwSDwoHZW5hYmxlZBgKIAEoCEoECAMQBCKMAQoORXJyb3JE",
            "ZWZPdXRwdXQSDgoGc291cmNlGAEgASgNEg4KBnByZWZpeBgCIAEoCRINCgVl",
            "Y29kZRgDIAEoDRISCgpmdWxsX2Vjb2RlGAQgASgNEgwKBG5hbWUYBSABKAkS",
            "CwoDZG9jGAYgASgJEg4KBnJlYXNvbhgHIAEoCRIMCgRhcmdzGAggAygJIqcC",
            "CglEc2dPdXRwdXQSDAoEaGFzaBgBIAEoDBIPCgdjcmVhdGVkGAIgASgDEiAK",
            "CWNvbXBvdW5kcxgDIAMoCzINLmRzZy5Db21wb3VuZBIhCgpqYWJ1c19jbWRz",
            "GAQgAygLMg0uZHNnLkphYnVzQ21kEhoKBmNvbnN0cxgFIAMoCzIKLmRzZy5D",
            "b25zdBIYCgV1bml0cxgGIAMoCzIJLmRzZy5Vbml0EhgKBWVudW1zGAcgAygL",
            "MgkuZHNnLkVudW0SHAoHYml0ZGVmcxgJIAMoCzILLmRzZy5CaXREZWYSHwoJ",
            "cWxvZ19tc2dzGAogAygLMgwuZHNnLlFMb2dNc2cSJwoKZXJyb3JfZGVmcxgL",
            "IAMoCzITLmRzZy5FcnJvckRlZk91dHB1dCqqAgoIRGF0YVR5cGUSCwoHTk9f",
            "VFlQRRAAEggKBEJPT0wQARIGCgJVOBACEgYKAkk4EAMSBwoDVTE2EAQSBwoD",
            "STE2EAUSBwoDVTMyEAYSBwoDSTMyEAcSCQoFUFRSMzIQCBIKCgZGUFRSMzIQ",
            "CRIKCgZGUDA4MjQQChIKCgZGUDE2MTYQCxIHCgNVNjQQDBIHCgNJNjQQDRIK",
            "CgZTVFJVQ1QQFBIJCgVVTklPThAVEgoKBkJJVERFRhAWEggKBEVOVU0QFxIS",
            "Cg5TRVRUSU5HU19CTE9DSxAYEhcKE1NFVFRJTkdTX0NPTExFQ1RJT04QGRIS",
            "Cg5KQUJVU19DTURfVFlQRRAaEhEKDUpBQlVTX0NNRF9SRVEQGxIRCg1KQUJV",
            "U19DTURfQU5TEBwqpwEKCExvZ0xldmVsEhkKFUxPR19MRVZFTF9VTlNQRUNJ",
            "RklFRBAAEhMKD0xPR19MRVZFTF9UUkFDRRABEhMKD0xPR19MRVZFTF9ERUJV",
            "RxACEhIKDkxPR19MRVZFTF9JTkZPEAMSFQoRTE9HX0xFVkVMX1dBUk5JTkcQ",
            "BBITCg9MT0dfTEVWRUxfRVJST1IQBRIWChJMT0dfTEVWRUxfQ1JJVElDQUwQ",
            "BkIbqgIYU1NQTi5Db21tb24uUHJvdG9zLlBnRHNnYgZwcm90bzM="));
      // The empty FileDescriptor array means the schema imports no other proto files. The enum
      // types and message entries must follow the order in which the schema declares them, and
      // each property-name list is matched by position to that message's fields. Reordering any
      // entry or name therefore breaks reflection. The null arguments mean no extensions, oneofs
      // or nested types are registered.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ELROLIA.Common.Protos.PgDsg.DataType), typeof(global::ELROLIA.Common.Protos.PgDsg.LogLevel), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.MemberDef), global::ELROLIA.Common.Protos.PgDsg.MemberDef.Parser, new[]{ "DataTyp", "VarName", "BitAddr", "BitUnitSize", "BitTotalSize", "Array", "Compound", "FuncArgs", "PtrOrFuncRet", "Value", "Doc", "Unit", "Scale", "DefaultValue" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.Compound), global::ELROLIA.Common.Protos.PgDsg.Compound.Parser, new[]{ "DataTyp", "Name", "Members", "Packed", "BitSize", "BitAlign" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.CynotoCmd), global::ELROLIA.Common.Protos.PgDsg.CynotoCmd.Parser, new[]{ "CmdId", "ReqExtended", "AnsExtended", "Name", "Req", "Ans" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.Const), global::ELROLIA.Common.Protos.PgDsg.Const.Parser, new[]{ "Name", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.Unit), global::ELROLIA.Common.Protos.PgDsg.Unit.Parser, new[]{ "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.EnumItem), global::ELROLIA.Common.Protos.PgDsg.EnumItem.Parser, new[]{ "Name", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.Enum), global::ELROLIA.Common.Protos.PgDsg.Enum.Parser, new[]{ "DataTyp", "Name", "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.BitDefItem), global::ELROLIA.Common.Protos.PgDsg.BitDefItem.Parser, new[]{ "Name", "BitIdx" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.BitDef), global::ELROLIA.Common.Protos.PgDsg.BitDef.Parser, new[]{ "DataTyp", "Name", "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.QLogMsg), global::ELROLIA.Common.Protos.PgDsg.QLogMsg.Parser, new[]{ "Name", "CmdId", "FilterCategory", "Args1", "Args2", "FormatStr", "ArgsCombined", "Level", "Enabled" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.ErrorDefOutput), global::ELROLIA.Common.Protos.PgDsg.ErrorDefOutput.Parser, new[]{ "Source", "Prefix", "Ecode", "FullEcode", "Name", "Doc", "Reason", "Args" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ELROLIA.Common.Protos.PgDsg.DsgOutput), global::ELROLIA.Common.Protos.PgDsg.DsgOutput.Parser, new[]{ "Hash", "Created", "Compounds", "CynotoCmds", "Consts", "Units", "Enums", "Bitdefs", "QlogMsgs", "ErrorDefs" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
#endregion Designer generated code
