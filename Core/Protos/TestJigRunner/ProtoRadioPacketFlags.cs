/*
 * Declares a protobuf enum for radio packet flags, with Unspecified as the zero default and BadCrc
 * as value 1.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.TestJigRunner {
  #region Enums
  public enum ProtoRadioPacketFlags {
    [pbr::OriginalName("PROTO_RADIO_PACKET_FLAGS_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("PROTO_RADIO_PACKET_FLAGS_BAD_CRC")] BadCrc = 1,
  }

  #endregion

}

#endregion Designer generated code
