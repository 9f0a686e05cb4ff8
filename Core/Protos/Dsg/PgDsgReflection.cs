/*
 * Builds, once, the protobuf file descriptor shared by MemberDef and the other message types of
 * the same schema, which gives reflection, JSON formatting and descriptor lookups metadata for
 * them. The static constructor decodes the embedded serialized descriptor and pairs each message
 * it describes with a CLR type, its parser and its property names. The first access to Descriptor
 * triggers this, including access through MemberDef.Descriptor.
 */
#pragma warning disable 1591
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
namespace Protos.Dsg {
  #region Descriptor
  public static class PgDsgReflection {

    #region File descriptor
    /// <summary>
    /// Assigned only in the static constructor, which the runtime runs before the getter can
    /// return, so callers never see it unassigned.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    public static pbr::FileDescriptor Descriptor {
      get {
        return descriptor;
      }
    }
    #endregion
    #region Static constructor
    /// <summary>
    /// Runs once, the first time the class is touched. If decoding or building the descriptor
    /// fails, the type cannot be initialised and every later access throws.
    /// </summary>
    static PgDsgReflection() {
      // The Base64 text is the serialized schema descriptor. It is decoded to bytes and must agree
      // with the type list passed below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgxwZ19kc2cucHJvdG8SA2RzZyKlAgoJTWVtYmVyRGVmEh8KCGRhdGFfdHlw",
            "GAEgASgOMg0uZHNnLkRhdGFUeXBlEhAKCHZhcl9uYW1lGAIgASgJEhAKCGJp",
            "dF9hZGRyGAMgASgFEhUKDWJpdF91bml0X3NpemUYBCABKAUSFgoOYml0X3Rv",
            "dGFsX3NpemUYBSABKAUSDQoFYXJyYXkYBiADKAUSEAoIY29tcG91bmQYByAB",
            "KAkSIQoJZnVuY19hcmdzGAggAygLMg4uZHNnLk1lbWJlckRlZhInCg9wdHJf",
            "b3JfZnVuY19yZXQYCSABKAsyDi5kc2cuTWVtYmVyRGVmEg0KBXZhbHVlGAog",
            "ASgFEgsKA2RvYxgLIAEoCRIMCgR1bml0GAwgASgJEg0KBXNjYWxlGA0gASgB",
            "Io8BCghDb21wb3VuZBIfCghkYXRhX3R5cBgBIAEoDjINLmRzZy5EYXRhVHlw",
            "ZRIMCgRuYW1lGAIgASgJEh8KB21lbWJlcnMYAyADKAsyDi5kc2cuTWVtYmVy",
            "RGVmEg4KBnBhY2tlZBgEIAEoCBIQCghiaXRfc2l6ZRgFIAEoBRIRCgliaXRf",
            "YWxpZ24YBiABKAUijAEKCEphYnVzQ21kEg4KBmNtZF9pZBgBIAEoBRIUCgxy",
            "ZXFfZXh0ZW5kZWQYAiABKAgSFAoMYW5zX2V4dGVuZGVkGAMgASgIEgwKBG5h",
            "bWUYBCABKAkSGgoDcmVxGAUgASgLMg0uZHNnLkNvbXBvdW5kEhoKA2FucxgG",
            "IAEoCzINLmRzZy5Db21wb3VuZCIkCgVDb25zdBIMCgRuYW1lGAEgASgJEg0K",
            "BXZhbHVlGAIgASgDIhQKBFVuaXQSDAoEbmFtZRgBIAEoCSInCghFbnVtSXRl",
            "bRIMCgRuYW1lGAEgASgJEg0KBXZhbHVlGAIgASgDIlMKBEVudW0SHwoIZGF0",
            "YV90eXAYASABKA4yDS5kc2cuRGF0YVR5cGUSDAoEbmFtZRgCIAEoCRIcCgVp",
            "dGVtcxgDIAMoCzINLmRzZy5FbnVtSXRlbSIrCgpCaXREZWZJdGVtEgwKBG5h",
            "bWUYASABKAkSDwoHYml0X2lkeBgCIAEoBSJXCgZCaXREZWYSHwoIZGF0YV90",
            "eXAYASABKA4yDS5kc2cuRGF0YVR5cGUSDAoEbmFtZRgCIAEoCRIeCgVpdGVt",
            "cxgDIAMoCzIPLmRzZy5CaXREZWZJdGVtIlcKBkxvZ01zZxIMCgRuYW1lGAEg",
            "ASgJEg4KBmNtZF9pZBgCIAEoBRIbCgRhcmdzGAMgASgLMg0uZHNnLkNvbXBv",
            "dW5kEhIKCmZvcm1hdF9zdHIYBCABKAki/AEKCURzZ091dHB1dBIMCgRzaGEx",
            "GAEgASgMEg8KB2NyZWF0ZWQYAiABKAMSIAoJY29tcG91bmRzGAMgAygLMg0u",
            "ZHNnLkNvbXBvdW5kEiEKCmphYnVzX2NtZHMYBCADKAsyDS5kc2cuSmFidXND",
            "bWQSGgoGY29uc3RzGAUgAygLMgouZHNnLkNvbnN0EhgKBXVuaXRzGAYgAygL",
            "MgkuZHNnLlVuaXQSGAoFZW51bXMYByADKAsyCS5kc2cuRW51bRIdCghsb2df",
            "bXNncxgIIAMoCzILLmRzZy5Mb2dNc2cSHAoHYml0ZGVmcxgJIAMoCzILLmRz",
            "Zy5CaXREZWYqmAIKCERhdGFUeXBlEgsKB05PX1RZUEUQABIICgRCT09MEAES",
            "BgoCVTgQAhIGCgJJOBADEgcKA1UxNhAEEgcKA0kxNhAFEgcKA1UzMhAGEgcK",
            "A0kzMhAHEgkKBVBUUjMyEAgSCgoGRlBUUjMyEAkSCgoGRlAwODI0EAoSCgoG",
            "RlAxNjE2EAsSCgoGU1RSVUNUEBQSCQoFVU5JT04QFRIKCgZCSVRERUYQFhII",
            "CgRFTlVNEBcSEgoOU0VUVElOR1NfQkxPQ0sQGBIXChNTRVRUSU5HU19DT0xM",
            "RUNUSU9OEBkSEgoOSkFCVVNfQ01EX1RZUEUQGhIRCg1KQUJVU19DTURfUkVR",
            "EBsSEQoNSkFCVVNfQ01EX0FOUxAcQg2qAgpQcm90b3MuRHNnYgZwcm90bzM="));
      // The empty array means the schema imports no other descriptor files, and DataType is
      // registered as the file's only top-level enum. The nested GeneratedClrTypeInfo entries must
      // follow the order of the messages in the descriptor data, which is why MemberDef.Descriptor
      // can use index 0. Each string array lists property names in field order; MemberDef's
      // thirteen names line up with its field numbers 1 through 13.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Protos.Dsg.DataType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.MemberDef), global::Protos.Dsg.MemberDef.Parser, new[]{ "DataTyp", "VarName", "BitAddr", "BitUnitSize", "BitTotalSize", "Array", "Compound", "FuncArgs", "PtrOrFuncRet", "Value", "Doc", "Unit", "Scale" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.Compound), global::Protos.Dsg.Compound.Parser, new[]{ "DataTyp", "Name", "Members", "Packed", "BitSize", "BitAlign" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.CynotoCmd), global::Protos.Dsg.CynotoCmd.Parser, new[]{ "CmdId", "ReqExtended", "AnsExtended", "Name", "Req", "Ans" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.Const), global::Protos.Dsg.Const.Parser, new[]{ "Name", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.Unit), global::Protos.Dsg.Unit.Parser, new[]{ "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.EnumItem), global::Protos.Dsg.EnumItem.Parser, new[]{ "Name", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.Enum), global::Protos.Dsg.Enum.Parser, new[]{ "DataTyp", "Name", "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.BitDefItem), global::Protos.Dsg.BitDefItem.Parser, new[]{ "Name", "BitIdx" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.BitDef), global::Protos.Dsg.BitDef.Parser, new[]{ "DataTyp", "Name", "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.LogMsg), global::Protos.Dsg.LogMsg.Parser, new[]{ "Name", "CmdId", "Args", "FormatStr" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.Dsg.DsgOutput), global::Protos.Dsg.DsgOutput.Parser, new[]{ "Sha1", "Created", "Compounds", "CynotoCmds", "Consts", "Units", "Enums", "LogMsgs", "Bitdefs" }, null, null, null, null)
          }));
    }
    #endregion
  }
  #endregion
}

#endregion Designer generated code
