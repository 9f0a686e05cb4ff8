#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  /// <summary>Holder for reflection information generated from GarviZa/blocks.proto</summary>
  public static class BlocksReflection {

    #region Descriptor
    /// <summary>
    /// Holds the single FileDescriptor built by the static constructor. It is assigned only there
    /// and is never reassigned afterwards, so every read through Descriptor returns the same
    /// instance for the life of the process, shared by all readers. Nothing else in this class
    /// writes it, so a changed descriptor can only come from changing the static constructor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// Public read-only access to the descriptor. The library pairs the descriptor's message and
    /// enum lists, index for index, with the type table registered in the static constructor.
    /// Reflection code that walks those lists, or looks up a field by name or number, therefore
    /// reaches the C# types, parsers and properties named in that table.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // No lazy check or null guard is needed here. C# runs the static constructor before this
      // getter can execute, so the field is already set. If construction threw, this line is never
      // reached, and the caller gets a TypeInitializationException instead of a null descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Runs at most once per application domain, and the runtime serializes it, so concurrent first
    /// readers all see one fully built descriptor rather than racing to build their own. If any
    /// step below throws, such as malformed Base64 or dependency descriptors that do not match, the
    /// exception is wrapped in TypeInitializationException. Every later use of this class then
    /// fails the same way for the rest of the process. Mistakes here therefore show up on first
    /// access at run time, not at build time.
    /// </summary>
    static BlocksReflection() {
      // The descriptor arrives as Base64 text split across many string literals. string.Concat
      // joins them first because Convert.FromBase64String decodes one whole string. It throws
      // FormatException on a character outside the Base64 alphabet or on an invalid length. The
      // decoded bytes are the serialized descriptor itself, so changing any literal changes the
      // message and enum layout the library expects. That layout must still agree with the type
      // table passed in the next statement.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5TaW1wbGlmaWVyTWFuYWdlci9ibG9ja3MucHJvdG8SBmJsb2NrcxoNZGVm",
            "YXVsdC5wcm90bxoaU2ltcGxpZmllck1hbmFnZXIvaW8ucHJvdG8i1AIKDUlu",
            "cHV0QmFzZV9EVE8SFAoMc3RhcnR1cF90ZXN0GAEgASgIEioKCWZpbHRlcl9v",
            "bhgCIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8SKwoKZmlsdGVyX29m",
            "ZhgDIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8SMQoQcmVxdWlyZV9h",
            "bGxfemVybxgEIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8SLQoMc2lt",
            "dWx0YW5laXR5GAUgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTxIiCgRw",
            "aW5zGAYgAygLMhQuYmxvY2tzLklucHV0UGluX0RUTxIbChNlbmFibGVfZXJy",
            "b3Jfb3V0cHV0GAcgASgIEjEKDnBpbl9jb2xsZWN0aW9uGAggASgLMhkuYmxv",
            "Y2tzLlBpbkNvbGxlY3Rpb25fRFRPIkMKDklucHV0QmxvY2tfRFRPEjEKDnBp",
            "bl9jb2xsZWN0aW9uGAEgASgLMhkuYmxvY2tzLlBpbkNvbGxlY3Rpb25fRFRP",
            "IqICChVTeW5jaHJvbml6ZWRJbnB1dF9EVE8SFAoMc3RhcnR1cF90ZXN0GAEg",
            "ASgIEioKCWZpbHRlcl9vbhgCIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9E",
            "VE8SKwoKZmlsdGVyX29mZhgDIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9E",
            "VE8SMQoQcmVxdWlyZV9hbGxfemVybxgEIAEoCzIXLnV0aWwuVHlwZWRUaW1l",
            "U3Bhbl9EVE8SLQoMc2ltdWx0YW5laXR5GAUgASgLMhcudXRpbC5UeXBlZFRp",
            "bWVTcGFuX0RUTxIbChNlbmFibGVfZXJyb3Jfb3V0cHV0GAcgASgIEhsKE2Vu",
            "YWJsZV9zaW11bHRhbmVpdHkYCCABKAgihwMKElNlbGVjdG9yU3dpdGNoX0RU",
            "TxIUCgxzdGFydHVwX3Rlc3QYASABKAgSKgoJZmlsdGVyX29uGAIgASgLMhcu",
            "dXRpbC5UeXBlZFRpbWVTcGFuX0RUTxIrCgpmaWx0ZXJfb2ZmGAMgASgLMhcu",
            "dXRpbC5UeXBlZFRpbWVTcGFuX0RUTxIxChByZXF1aXJlX2FsbF96ZXJvGAQg",
            "ASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTxItCgxzaW11bHRhbmVpdHkY",
            "BSABKAsyFy51dGlsLlR5cGVkVGltZVNwYW5fRFRPEhsKE2VuYWJsZV9lcnJv",
            "cl9vdXRwdXQYByABKAgiggEKElNlbGVjdG9yU3dpdGNoVHlwZRIiCh5TRUxF",
            "Q1RPUl9TV0lUQ0hfVFlQRV9TSU5HTEVfTk8QABIiCh5TRUxFQ1RPUl9TV0lU",
            "Q0hfVFlQRV9ET1VCTEVfTk8QARIkCiBTRUxFQ1RPUl9TV0lUQ0hfVFlQRV9E",
            "T1VCTEVfTkNOTxACIoIDCg5QdXNoQnV0dG9uX0RUTxIZChFlbmFibGVfbGFt",
            "cF9pbnB1dBgBIAEoCBIqCglmaWx0ZXJfb24YAiABKAsyFy51dGlsLlR5cGVk",
            "VGltZVNwYW5fRFRPEisKCmZpbHRlcl9vZmYYAyABKAsyFy51dGlsLlR5cGVk",
            "VGltZVNwYW5fRFRPEjwKDGJ1dHRvbl9jb2xvchgFIAEoDjImLmJsb2Nrcy5Q",
            "dXNoQnV0dG9uX0RUTy5QdXNoQnV0dG9uQ29sb3IivQEKD1B1c2hCdXR0b25D",
            "b2xvchIaChZQVVNIX0JVVFRPTl9DT0xPUl9CTFVFEAASGQoVUFVTSF9CVVRU",
            "T05fQ09MT1JfUkVEEAESGwoXUFVTSF9CVVRUT05fQ09MT1JfR1JFRU4QAhIc",
            "ChhQVVNIX0JVVFRPTl9DT0xPUl9ZRUxMT1cQAxIbChdQVVNIX0JVVFRPTl9D",
            "T0xPUl9CTEFDSxAEEhsKF1BVU0hfQlVUVE9OX0NPTE9SX1dISVRFEAUiHgoP",
            "U3RhdHVzSW5wdXRfRFRPEgsKA3BpbhgBIAEoBSIuCg9TYWZldHlTdHJpcF9E",
            "VE8SGwoTZW5hYmxlX2Vycm9yX291dHB1dBgCIAEoCCJcChFWb2x0YWdlV2lu",
            "ZG93X0RUTxIbChNlbmFibGVfZXJyb3Jfb3V0cHV0GAEgASgIEioKCWZpbHRl",
            "cl9vbhgCIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8iRAoPT3V0cHV0",
            "QmxvY2tfRFRPEjEKDnBpbl9jb2xsZWN0aW9uGAEgASgLMhkuYmxvY2tzLlBp",
            "bkNvbGxlY3Rpb25fRFRPIqYBChZTeW5jaHJvbml6ZWRPdXRwdXRfRFRPEiAK",
            "GGVuYWJsZV9yZXNldF9lcnJvcl9pbnB1dBgCIAEoCBIdChVlbmFibGVfZmVl",
            "ZGJhY2tfaW5wdXQYAyABKAgSGwoTZW5hYmxlX2Vycm9yX291dHB1dBgEIAEo",
            "CBIuCg1mYmtfZmFsbF90aW1lGAUgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFu",
            "X0RUTyJPCg9SZWxheU91dHB1dF9EVE8SPAoSb3BlcmF0aW9uc19jdXJyZW50",
            "GAEgASgOMiAuYmxvY2tzLlJlbGF5U3dpdGNoaW5nT3BlcmF0aW9ucyLdAQoQ",
            "TWVtb3J5U291cmNlX0RUTxITCgttZW1vcnlfbmFtZRgBIAEoCRIjCgttZW1v",
            "cnlfZ3VpZBgCIAEoCzIOLnV0aWwuR3VpZF9EVE8SEQoJaXNfZ2xvYmFsGAMg",
            "ASgIEhUKDW1lbW9yeV9udW1iZXIYBCABKAUSGAoQaXNfc2hvcnRfdGltZW91",
            "dBgFIAEoCBIUCgxzdGFydHVwX3Rlc3QYBiABKAgSEQoJbm9fcmVwZWF0GAcg",
            "ASgIEiIKBWNvbG9yGAggASgOMhMuYmxvY2tzLk1lbW9yeUNvbG9yIkEKE01l",
            "bW9yeVJlZmVyZW5jZV9EVE8SKgoSc291cmNlX21lbW9yeV9ndWlkGAEgASgL",
            "Mg4udXRpbC5HdWlkX0RUTyJnCg5EZWxheUJsb2NrX0RUTxIpCghkZWxheV9v",
            "bhgBIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8SKgoJZGVsYXlfb2Zm",
            "GAIgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTyI3CgtEZWxheU9OX0RU",
            "TxIoCgd0aW1lX29uGAEgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTyI5",
            "CgxEZWxheU9GRl9EVE8SKQoIdGltZV9vZmYYASABKAsyFy51dGlsLlR5cGVk",
            "VGltZVNwYW5fRFRPIn8KD1NpbmdsZVJlc2V0X0RUTxIuCg1taW5fcHVzaF90",
            "aW1lGAEgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTxIaChJlbmFibGVf",
            "bGFtcF9vdXRwdXQYAiABKAgSIAoYZW5hYmxlX2FsbG93X3Jlc2V0X2lucHV0",
            "GAMgASgIIq0BChFTZXF1ZW5jZVJlc2V0X0RUTxIuCg1taW5fcHVzaF90aW1l",
            "GAEgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTxIxChBtYXhfdGltZV9i",
            "ZXR3ZWVuGAIgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTxIZChFudW1f",
            "cmVzZXRzX2luc2lkZRgDIAEoBRIaChJudW1fcmVzZXRzX291dHNpZGUYBCAB",
            "KAUimAEKC0luY2hpbmdfRFRPEjEKEG1heF9wdWxzZV9sZW5ndGgYASABKAsy",
            "Fy51dGlsLlR5cGVkVGltZVNwYW5fRFRPEi4KDW1pbl96ZXJvX3RpbWUYAiAB",
            "KAsyFy51dGlsLlR5cGVkVGltZVNwYW5fRFRPEiYKHmVuYWJsZV93YWl0aW5n",
            "X2Zvcl96ZXJvX291dHB1dBgDIAEoCCI+CgxGZWVkYmFja19EVE8SLgoNZmJr",
            "X2ZhbGxfdGltZRgBIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8ilQIK",
            "EUludGVybmFsSW5wdXRfRFRPEhQKDHN0YXJ0dXBfdGVzdBgBIAEoCBIqCglm",
            "aWx0ZXJfb24YAiABKAsyFy51dGlsLlR5cGVkVGltZVNwYW5fRFRPEisKCmZp",
            "bHRlcl9vZmYYAyABKAsyFy51dGlsLlR5cGVkVGltZVNwYW5fRFRPEjEKEHJl",
            "cXVpcmVfYWxsX3plcm8YBCABKAsyFy51dGlsLlR5cGVkVGltZVNwYW5fRFRP",
            "Ei0KDHNpbXVsdGFuZWl0eRgFIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9E",
            "VE8SEgoKbnVtX2lucHV0cxgGIAEoBRIbChNlbmFibGVfZXJyb3Jfb3V0cHV0",
            "GAcgASgIIngKDVNjaGxldXNzZV9EVE8SGgoSZW5hYmxlX3Jlc2V0X2lucHV0",
            "GAEgASgIEhsKE2VuYWJsZV9ieXBhc3NfaW5wdXQYAiABKAgSLgoNbWluX3B1",
            "c2hfdGltZRgDIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8ihgEKDlNj",
            "aGxldXNzZTJfRFRPEhQKDG1hbnVhbF9yZXNldBgBIAEoCBIuCg1taW5fcHVz",
            "aF90aW1lGAIgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTxIuCg1kZWJv",
            "dW5jZV90aW1lGAMgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTyKYAgoO",
            "U3luY0lucHV0c19EVE8SFAoMc3RhcnR1cF90ZXN0GAEgASgIEioKCWZpbHRl",
            "cl9vbhgCIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8SKwoKZmlsdGVy",
            "X29mZhgDIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8SMQoQcmVxdWly",
            "ZV9hbGxfemVybxgEIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8SLQoM",
            "c2ltdWx0YW5laXR5GAUgASgLMhcudXRpbC5UeXBlZFRpbWVTcGFuX0RUTxIb",
            "ChNlbmFibGVfZXJyb3Jfb3V0cHV0GAcgASgIEhIKCm51bV9pbnB1dHMYCCAB",
            "KAVKBAgGEAciQgoQUHVsc2VDb3VudGVyX0RUTxISCgpudW1fcHVsc2VzGAEg",
            "ASgFEhoKEmVuYWJsZV9yZXNldF9pbnB1dBgCIAEoCCJpChdCb29sZWFuRnVu",
            "Y3Rpb25CYXNlX0RUTxISCgpudW1faW5wdXRzGAEgASgFEjoKFWJvb2xlYW5f",
            "ZnVuY3Rpb25fdHlwZRgCIAEoDjIbLmJsb2Nrcy5Cb29sZWFuRnVuY3Rpb25U",
            "eXBlIn0KDlNxdWFyZVdhdmVfRFRPEioKCXRpbWVfaGlnaBgBIAEoCzIXLnV0",
            "aWwuVHlwZWRUaW1lU3Bhbl9EVE8SKQoIdGltZV9sb3cYAiABKAsyFy51dGls",
            "LlR5cGVkVGltZVNwYW5fRFRPEhQKDGVuYWJsZV9pbnB1dBgDIAEoCCIpChFT",
            "cXVhcmVXYXZlNUh6X0RUTxIUCgxlbmFibGVfaW5wdXQYASABKAgiKQoRU3F1",
            "YXJlV2F2ZTFIel9EVE8SFAoMZW5hYmxlX2lucHV0GAEgASgIIoMBChFTZXJp",
            "YWxEZWNvZGVyX0RUTxITCgtudW1fb3V0cHV0cxgBIAEoBRIvChdpbnRlcmNo",
            "YXJhY3Rlcl9kdXJhdGlvbhgCIAEoCzIOLnV0aWwuRHVyYXRpb24SKAoHdGlt",
            "ZW91dBgDIAEoCzIXLnV0aWwuVHlwZWRUaW1lU3Bhbl9EVE8inwEKEVNlcmlh",
            "bEVuY29kZXJfRFRPEhIKCm51bV9pbnB1dHMYASABKAUSLwoXaW50ZXJjaGFy",
            "YWN0ZXJfZHVyYXRpb24YAiABKAsyDi51dGlsLkR1cmF0aW9uEikKEWhhbGZf",
            "Yml0X2R1cmF0aW9uGAMgASgLMg4udXRpbC5EdXJhdGlvbhIaChJlbmFibGVf",
            "Y2hpcF9zZWxlY3QYBCABKAgiPgoKTGlua09rX0RUTxIPCgd0b19ub2RlGAEg",
            "ASgFEh8KF3VzZV9zaG9ydF9yZWFjdGlvbl90aW1lGAIgASgIIkEKDUNhbkxp",
            "bmtPa19EVE8SDwoHdG9fbm9kZRgBIAEoBRIfChd1c2Vfc2hvcnRfcmVhY3Rp",
            "b25fdGltZRgCIAEoCCIkCgxBdXhJbnB1dF9EVE8SFAoMaW5wdXRfbnVtYmVy",
            "GAEgASgFIiYKDUF1eE91dHB1dF9EVE8SFQoNb3V0cHV0X251bWJlchgBIAEo",
            "BSI+ChVGYXRhbEVycm9yVHJpZ2dlcl9EVE8SFAoMZXJyb3JfbnVtYmVyGAEg",
            "ASgFEg8KB21lc3NhZ2UYAiABKAkieQoQQ29tbWVudEJsb2NrX0RUTxISCgpC",
            "bG9ja1dpZHRoGAEgASgBEhMKC0Jsb2NrSGVpZ2h0GAIgASgBEgwKBFRleHQY",
            "AyABKAkSLgoIVGV4dFNpemUYBSABKA4yHC5ibG9ja3MuQ29tbWVudEJsb2Nr",
            "VGV4dFNpemUiQAoMTG9nQmxvY2tfRFRPEhIKCm51bV9pbnB1dHMYASABKAUS",
            "DgoGbG9nX2lkGAIgASgFEgwKBHRleHQYAyABKAkiMQoMT2xkSG9sZFhfRFRP",
            "EiEKGWVuYWJsZWRfb3V0cHV0c19iaXRfZmllbGQYASABKAUiIAoPQW5hbG9n",
            "Q29uc3RfRFRPEg0KBXZhbHVlGAEgASgFIhoKC1U4SW5wdXRfRFRPEgsKA3Bp",
            "bhgBIAEoBSJZChBBbmFsb2dPdXRwdXRfRFRPEgsKA3BpbhgBIAEoBRIbChNm",
            "dWxsX291dHB1dF9jb250cm9sGAIgASgFEhsKE2Z1bGxfb3V0cHV0X3ZvbHRh",
            "Z2UYAyABKAUiJQoQRnVuY1U4SW5jRGVjX0RUTxIRCglpbmNfc3BlZWQYASAB",
            "KAUqvgEKGFJlbGF5U3dpdGNoaW5nT3BlcmF0aW9ucxIqCiZSRUxBWV9TV0lU",
            "Q0hJTkdfT1BFUkFUSU9OU19VTlNQRUNJRklFRBAAEiYKIlJFTEFZX1NXSVRD",
            "SElOR19PUEVSQVRJT05TX09wczEyNjAQARImCiJSRUxBWV9TV0lUQ0hJTkdf",
            "T1BFUkFUSU9OU19PcHMzNzgwEAISJgoiUkVMQVlfU1dJVENISU5HX09QRVJB",
            "VElPTlNfT3BzMTAwaxADKrUDCgtNZW1vcnlDb2xvchIcChhNRU1PUllfQ09M",
            "T1JfVU5TUEVDSUZJRUQQABIWChJNRU1PUllfQ09MT1JfR1JFRU4QARIVChFN",
            "RU1PUllfQ09MT1JfQ1lBThACEhUKEU1FTU9SWV9DT0xPUl9CTFVFEAMSFwoT",
            "TUVNT1JZX0NPTE9SX1BVUlBMRRAEEhgKFE1FTU9SWV9DT0xPUl9NQUdFTlRB",
            "EAUSFAoQTUVNT1JZX0NPTE9SX1JFRBAGEhcKE01FTU9SWV9DT0xPUl9PUkFO",
            "R0UQBxIbChdNRU1PUllfQ09MT1JfREFSS19HUkVFThAIEhoKFk1FTU9SWV9D",
            "T0xPUl9EQVJLX0NZQU4QCRIaChZNRU1PUllfQ09MT1JfREFSS19CTFVFEAoS",
            "HAoYTUVNT1JZX0NPTE9SX0RBUktfUFVSUExFEAsSHQoZTUVNT1JZX0NPTE9S",
            "X0RBUktfTUFHRU5UQRAMEhkKFU1FTU9SWV9DT0xPUl9EQVJLX1JFRBANEhwK",
            "GE1FTU9SWV9DT0xPUl9EQVJLX09SQU5HRRAOEhUKEU1FTU9SWV9DT0xPUl9H",
            "T0xEEA8q0AEKE0Jvb2xlYW5GdW5jdGlvblR5cGUSHQoZQk9PTEVBTl9GVU5D",
            "VElPTl9UWVBFX0FORBAAEh4KGkJPT0xFQU5fRlVOQ1RJT05fVFlQRV9OQU5E",
            "EAESHAoYQk9PTEVBTl9GVU5DVElPTl9UWVBFX09SEAISHQoZQk9PTEVBTl9G",
            "VU5DVElPTl9UWVBFX05PUhADEh0KGUJPT0xFQU5fRlVOQ1RJT05fVFlQRV9Y",
            "T1IQBBIeChpCT09MRUFOX0ZVTkNUSU9OX1RZUEVfWE5PUhAFKssBChRDb21t",
            "ZW50QmxvY2tUZXh0U2l6ZRInCiNDT01NRU5UX0JMT0NLX1RFWFRfU0laRV9V",
            "TlNQRUNJRklFRBAAEiEKHUNPTU1FTlRfQkxPQ0tfVEVYVF9TSVpFX1NNQUxM",
            "EAESIgoeQ09NTUVOVF9CTE9DS19URVhUX1NJWkVfTUVESVVNEAISIQodQ09N",
            "TUVOVF9CTE9DS19URVhUX1NJWkVfTEFSR0UQAxIgChxDT01NRU5UX0JMT0NL",
            "X1RFWFRfU0laRV9IVUdFEARCG6oCGFByb3Rvcy5TaW1wbGlmaWVyTWFuYWdl",
            "cmIGcHJvdG8z"));
      // Builds the descriptor from three inputs. The dependency array supplies the descriptors
      // this one imports, and the library checks them against the imports recorded in the
      // serialized data by position, so the order DefaultReflection then IoReflection must be
      // kept. The outer GeneratedClrTypeInfo lists the four top-level enums, no extensions, then
      // one entry per message in declaration order. Each entry gives the CLR type, its static
      // Parser, the property names in field order, no oneofs, any nested enums
      // (SelectorSwitchType, PushButtonColor) and no nested messages. InputBase_DTO's names must
      // therefore match its fields one to one.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Protos.GarviZa.DefaultReflection.Descriptor, global::Protos.GarviZa.IoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Protos.GarviZa.RelaySwitchingOperations), typeof(global::Protos.GarviZa.MemoryColor), typeof(global::Protos.GarviZa.BooleanFunctionType), typeof(global::Protos.GarviZa.CommentBlockTextSize), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.InputBase_DTO), global::Protos.GarviZa.InputBase_DTO.Parser, new[]{ "StartupTest", "FilterOn", "FilterOff", "RequireAllZero", "Simultaneity", "Pins", "EnableErrorOutput", "PinCollection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.InputBlock_DTO), global::Protos.GarviZa.InputBlock_DTO.Parser, new[]{ "PinCollection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SynchronizedInput_DTO), global::Protos.GarviZa.SynchronizedInput_DTO.Parser, new[]{ "StartupTest", "FilterOn", "FilterOff", "RequireAllZero", "Simultaneity", "EnableErrorOutput", "EnableSimultaneity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SelectorSwitch_DTO), global::Protos.GarviZa.SelectorSwitch_DTO.Parser, new[]{ "StartupTest", "FilterOn", "FilterOff", "RequireAllZero", "Simultaneity", "EnableErrorOutput" }, null, new[]{ typeof(global::Protos.GarviZa.SelectorSwitch_DTO.Types.SelectorSwitchType) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.PushButton_DTO), global::Protos.GarviZa.PushButton_DTO.Parser, new[]{ "EnableLampInput", "FilterOn", "FilterOff", "ButtonColor" }, null, new[]{ typeof(global::Protos.GarviZa.PushButton_DTO.Types.PushButtonColor) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.StatusInput_DTO), global::Protos.GarviZa.StatusInput_DTO.Parser, new[]{ "Pin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SafetyStrip_DTO), global::Protos.GarviZa.SafetyStrip_DTO.Parser, new[]{ "EnableErrorOutput" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.VoltageWindow_DTO), global::Protos.GarviZa.VoltageWindow_DTO.Parser, new[]{ "EnableErrorOutput", "FilterOn" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.OutputBlock_DTO), global::Protos.GarviZa.OutputBlock_DTO.Parser, new[]{ "PinCollection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SynchronizedOutput_DTO), global::Protos.GarviZa.SynchronizedOutput_DTO.Parser, new[]{ "EnableResetErrorInput", "EnableFeedbackInput", "EnableErrorOutput", "FbkFallTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.RelayOutput_DTO), global::Protos.GarviZa.RelayOutput_DTO.Parser, new[]{ "OperationsCurrent" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.MemorySource_DTO), global::Protos.GarviZa.MemorySource_DTO.Parser, new[]{ "MemoryName", "MemoryGuid", "IsGlobal", "MemoryNumber", "IsShortTimeout", "StartupTest", "NoRepeat", "Color" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.MemoryReference_DTO), global::Protos.GarviZa.MemoryReference_DTO.Parser, new[]{ "SourceMemoryGuid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.DelayBlock_DTO), global::Protos.GarviZa.DelayBlock_DTO.Parser, new[]{ "DelayOn", "DelayOff" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.DelayON_DTO), global::Protos.GarviZa.DelayON_DTO.Parser, new[]{ "TimeOn" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.DelayOFF_DTO), global::Protos.GarviZa.DelayOFF_DTO.Parser, new[]{ "TimeOff" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SingleReset_DTO), global::Protos.GarviZa.SingleReset_DTO.Parser, new[]{ "MinPushTime", "EnableLampOutput", "EnableAllowResetInput" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SequenceReset_DTO), global::Protos.GarviZa.SequenceReset_DTO.Parser, new[]{ "MinPushTime", "MaxTimeBetween", "NumResetsInside", "NumResetsOutside" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.Inching_DTO), global::Protos.GarviZa.Inching_DTO.Parser, new[]{ "MaxPulseLength", "MinZeroTime", "EnableWaitingForZeroOutput" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.Feedback_DTO), global::Protos.GarviZa.Feedback_DTO.Parser, new[]{ "FbkFallTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.InternalInput_DTO), global::Protos.GarviZa.InternalInput_DTO.Parser, new[]{ "StartupTest", "FilterOn", "FilterOff", "RequireAllZero", "Simultaneity", "NumInputs", "EnableErrorOutput" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.Schleusse_DTO), global::Protos.GarviZa.Schleusse_DTO.Parser, new[]{ "EnableResetInput", "EnableBypassInput", "MinPushTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.Schleusse2_DTO), global::Protos.GarviZa.Schleusse2_DTO.Parser, new[]{ "ManualReset", "MinPushTime", "DebounceTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SyncInputs_DTO), global::Protos.GarviZa.SyncInputs_DTO.Parser, new[]{ "StartupTest", "FilterOn", "FilterOff", "RequireAllZero", "Simultaneity", "EnableErrorOutput", "NumInputs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.PulseCounter_DTO), global::Protos.GarviZa.PulseCounter_DTO.Parser, new[]{ "NumPulses", "EnableResetInput" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.BooleanFunctionBase_DTO), global::Protos.GarviZa.BooleanFunctionBase_DTO.Parser, new[]{ "NumInputs", "BooleanFunctionType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SquareWave_DTO), global::Protos.GarviZa.SquareWave_DTO.Parser, new[]{ "TimeHigh", "TimeLow", "EnableInput" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SquareWave5Hz_DTO), global::Protos.GarviZa.SquareWave5Hz_DTO.Parser, new[]{ "EnableInput" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SquareWave1Hz_DTO), global::Protos.GarviZa.SquareWave1Hz_DTO.Parser, new[]{ "EnableInput" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SerialDecoder_DTO), global::Protos.GarviZa.SerialDecoder_DTO.Parser, new[]{ "NumOutputs", "IntercharacterDuration", "Timeout" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.SerialEncoder_DTO), global::Protos.GarviZa.SerialEncoder_DTO.Parser, new[]{ "NumInputs", "IntercharacterDuration", "HalfBitDuration", "EnableChipSelect" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.LinkOk_DTO), global::Protos.GarviZa.LinkOk_DTO.Parser, new[]{ "ToNode", "UseShortReactionTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.CanLinkOk_DTO), global::Protos.GarviZa.CanLinkOk_DTO.Parser, new[]{ "ToNode", "UseShortReactionTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.AuxInput_DTO), global::Protos.GarviZa.AuxInput_DTO.Parser, new[]{ "InputNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.AuxOutput_DTO), global::Protos.GarviZa.AuxOutput_DTO.Parser, new[]{ "OutputNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.FatalErrorTrigger_DTO), global::Protos.GarviZa.FatalErrorTrigger_DTO.Parser, new[]{ "ErrorNumber", "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.CommentBlock_DTO), global::Protos.GarviZa.CommentBlock_DTO.Parser, new[]{ "BlockWidth", "BlockHeight", "Text", "TextSize" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.LogBlock_DTO), global::Protos.GarviZa.LogBlock_DTO.Parser, new[]{ "NumInputs", "LogId", "Text" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.OldHoldX_DTO), global::Protos.GarviZa.OldHoldX_DTO.Parser, new[]{ "EnabledOutputsBitField" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.AnalogConst_DTO), global::Protos.GarviZa.AnalogConst_DTO.Parser, new[]{ "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.U8Input_DTO), global::Protos.GarviZa.U8Input_DTO.Parser, new[]{ "Pin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.AnalogOutput_DTO), global::Protos.GarviZa.AnalogOutput_DTO.Parser, new[]{ "Pin", "FullOutputControl", "FullOutputVoltage" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Protos.GarviZa.FuncU8IncDec_DTO), global::Protos.GarviZa.FuncU8IncDec_DTO.Parser, new[]{ "IncSpeed" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
