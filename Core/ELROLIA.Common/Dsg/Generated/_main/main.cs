/*
 * Lays out fixed-size binary message records as typed views over a Memory<byte> buffer, one
 * StructWrapper subclass per record, starting at a bit index handed to the base class. Each scalar
 * property reads or writes its field in that buffer at BytePtr plus a fixed byte offset, so
 * nothing is cached and a write is seen at once by every view sharing the same memory. Array
 * fields are ArrayWrapper views created in the constructor from bit offsets added to bitIdx. Each
 * class has three constructors: over existing memory at an offset, over a whole byte array from
 * its start, or over a fresh zeroed buffer of SizeBytes. PrettyPrint renders the fields in layout
 * order as aligned name, value and type lines, nesting array output two spaces deeper.
 */
#nullable enable
#pragma warning disable All
using System;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main
{
  /// <summary>
  /// Sixteen-byte record of eight consecutive ushort fields at byte offsets 0, 2, 4 and so on up to
  /// 14, leaving no gaps.
  /// </summary>
  public class C2C_GBC_P2P_SyncOrData: StructWrapper
  {
    /// <summary>
    /// These constants hide the base class members of the same name, so they are resolved at
    /// compile time from the static type; SizeBits is always eight times SizeBytes.
    /// </summary>
    public new const int SizeBits = 128;
    public new const int SizeBytes = 16;
    /// <summary>
    /// Virtual counterpart of SizeBytes, so code holding only a StructWrapper reference still gets
    /// this record's 16 rather than a value the base class declares.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Multi-byte reads and writes go through ByteArrayExtensions with the absolute byte position,
    /// so byte order is whatever that helper uses, and the same applies to every ushort and uint
    /// field below.
    /// </summary>
    public ushort safe_data
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr, (ushort) value); }
    }
    public ushort safe_data_invalid
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 2, (ushort) value); }
    }
    public ushort safe_data_age
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 4, (ushort) value); }
    }
    public ushort senders_timestamp_lo16
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 6, (ushort) value); }
    }
    public ushort turnaround_timestamp_lo16
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 8); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 8, (ushort) value); }
    }
    public ushort senders_delay
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 10); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 10, (ushort) value); }
    }
    public ushort chaskey
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 12); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 12, (ushort) value); }
    }
    /// <summary>
    /// Occupies bytes 14 and 15 so the record fills exactly 16 bytes; it is still a normal
    /// read-write field and is printed like the others.
    /// </summary>
    public ushort _pad
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 14); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 14, (ushort) value); }
    }
    /// <summary>
    /// The base class receives the offset in bits, not bytes; the properties rely only on the
    /// BytePtr it exposes.
    /// </summary>
    public C2C_GBC_P2P_SyncOrData(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) { }
    /// <summary>
    /// new Memory&lt;byte&gt;(data) wraps the caller's array without copying it, so setters on this
    /// view modify that array in place.
    /// </summary>
    public C2C_GBC_P2P_SyncOrData(byte[] data): this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates a zeroed buffer of exactly SizeBytes, so every field starts as zero.
    /// </summary>
    public C2C_GBC_P2P_SyncOrData(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    /// <summary>
    /// Each line is the indented name padded to 40 columns, the value left-aligned in 30 columns,
    /// then a "# u16" type tag; with hex set, each ushort prints as four hex digits, for example
    /// 513 becomes 0x0201.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      sb.AppendFormat((indentStr + "safe_data:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{safe_data:X4}" : safe_data);
      sb.AppendFormat((indentStr + "safe_data_invalid:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{safe_data_invalid:X4}" : safe_data_invalid);
      sb.AppendFormat((indentStr + "safe_data_age:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{safe_data_age:X4}" : safe_data_age);
      sb.AppendFormat((indentStr + "senders_timestamp_lo16:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{senders_timestamp_lo16:X4}" : senders_timestamp_lo16);
      sb.AppendFormat((indentStr + "turnaround_timestamp_lo16:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{turnaround_timestamp_lo16:X4}" : turnaround_timestamp_lo16);
      sb.AppendFormat((indentStr + "senders_delay:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{senders_delay:X4}" : senders_delay);
      sb.AppendFormat((indentStr + "chaskey:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{chaskey:X4}" : chaskey);
      sb.AppendFormat((indentStr + "_pad:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{_pad:X4}" : _pad);
      // Trailing newlines are removed so a caller embedding this text with AppendLine does not
      // produce an empty line after it.
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Ninety-six-byte record combining byte arrays, single bytes and uint fields; the scalar offsets
  /// and the bit offsets given to the ArrayWrapper views fit together with no overlap.
  /// </summary>
  public class C2C_Init1to2: StructWrapper
  {
    public new const int SizeBits = 768;
    public new const int SizeBytes = 96;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Covers bytes 0 to 15, ending where board_hwVersion begins at byte 16.
    /// </summary>
    public ArrayWrapper<byte> logic_sha { get; }
    public byte board_hwVersion
    {
      get { return Underlying.Span[BytePtr + 16]; }
      set { Underlying.Span[BytePtr + 16] = (byte) value; }
    }
    public byte board_productSubNr
    {
      get { return Underlying.Span[BytePtr + 17]; }
      set { Underlying.Span[BytePtr + 17] = (byte) value; }
    }
    public byte myNodeIndex
    {
      get { return Underlying.Span[BytePtr + 18]; }
      set { Underlying.Span[BytePtr + 18] = (byte) value; }
    }
    public byte _pad0
    {
      get { return Underlying.Span[BytePtr + 19]; }
      set { Underlying.Span[BytePtr + 19] = (byte) value; }
    }
    /// <summary>
    /// Covers bytes 20 to 83: sixteen four-byte elements starting at bit 160, ending where
    /// networkID begins at byte 84.
    /// </summary>
    public ArrayWrapper<uint> serialNumbers { get; }
    public uint networkID
    {
      get { return ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 84); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 84, (uint) value); }
    }
    public ArrayWrapper<byte> cpu1SwInfo { get; }
    public byte qlogThreshold
    {
      get { return Underlying.Span[BytePtr + 92]; }
      set { Underlying.Span[BytePtr + 92] = (byte) value; }
    }
    public ArrayWrapper<byte> _pad1 { get; }
    /// <summary>
    /// ArrayWrapper takes the bit index first and the memory second, the reverse of the base
    /// constructor's order.
    /// </summary>
    public C2C_Init1to2(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      // Built from bitIdx with no added offset, so the array sits at the very start of the record.
      logic_sha = new ArrayWrapper<byte>(bitIdx, underlying, 16);
      // 160 bits is byte 20, the first byte after _pad0 at byte 19.
      serialNumbers = new ArrayWrapper<uint>(160 + bitIdx, underlying, 16);
      // 704 bits is byte 88, just past networkID at bytes 84 to 87; four one-byte elements fill
      // bytes 88 to 91 before qlogThreshold at byte 92.
      cpu1SwInfo = new ArrayWrapper<byte>(704 + bitIdx, underlying, 4);
      // 744 bits is byte 93; three bytes fill 93 to 95, completing the 96-byte size.
      _pad1 = new ArrayWrapper<byte>(744 + bitIdx, underlying, 3);
    }
    public C2C_Init1to2(byte[] data): this(new Memory<byte>(data), 0) { }
    public C2C_Init1to2(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      // Array fields get a header line carrying their element type, followed by the wrapper's own
      // rendering indented two more spaces.
      sb.AppendLine($"{indentStr}logic_sha: # byte");
      sb.AppendLine($"{logic_sha.PrettyPrint(indent + 2, hex)}");
      sb.AppendFormat((indentStr + "board_hwVersion:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{board_hwVersion:X2}" : board_hwVersion);
      sb.AppendFormat((indentStr + "board_productSubNr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{board_productSubNr:X2}" : board_productSubNr);
      sb.AppendFormat((indentStr + "myNodeIndex:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{myNodeIndex:X2}" : myNodeIndex);
      sb.AppendFormat((indentStr + "_pad0:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{_pad0:X2}" : _pad0);
      sb.AppendLine($"{indentStr}serialNumbers: # uint");
      sb.AppendLine($"{serialNumbers.PrettyPrint(indent + 2, hex)}");
      // uint values use eight hex digits, so 1 prints as 0x00000001.
      sb.AppendFormat((indentStr + "networkID:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{networkID:X8}" : networkID);
      sb.AppendLine($"{indentStr}cpu1SwInfo: # byte");
      sb.AppendLine($"{cpu1SwInfo.PrettyPrint(indent + 2, hex)}");
      sb.AppendFormat((indentStr + "qlogThreshold:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{qlogThreshold:X2}" : qlogThreshold);
      sb.AppendLine($"{indentStr}_pad1: # byte");
      sb.AppendLine($"{_pad1.PrettyPrint(indent + 2, hex)}");
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Four-byte record: a byte at offset 0, a signed byte at 1 and a ushort at 2.
  /// </summary>
  public class C2C_Init2to1: StructWrapper
  {
    public new const int SizeBits = 32;
    public new const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;
    public byte logic_header_ok
    {
      get { return Underlying.Span[BytePtr]; }
      set { Underlying.Span[BytePtr] = (byte) value; }
    }
    /// <summary>
    /// The only signed field in this record; it goes through ByteArrayExtensions rather than
    /// indexing the span directly.
    /// </summary>
    public sbyte c2c_state
    {
      get { return ByteArrayExtensions.Get<sbyte>(Underlying, BytePtr + 1); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 1, (sbyte) value); }
    }
    public ushort logic_header_check_error
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 2, (ushort) value); }
    }
    public C2C_Init2to1(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) { }
    public C2C_Init2to1(byte[] data): this(new Memory<byte>(data), 0) { }
    public C2C_Init2to1(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      sb.AppendFormat((indentStr + "logic_header_ok:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{logic_header_ok:X2}" : logic_header_ok);
      // A negative sbyte printed in hex shows its two's-complement byte, so -1 appears as 0xFF
      // while the decimal form shows -1.
      sb.AppendFormat((indentStr + "c2c_state:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{c2c_state:X2}" : c2c_state);
      sb.AppendFormat((indentStr + "logic_header_check_error:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{logic_header_check_error:X4}" : logic_header_check_error);
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Two-byte record holding an enum-typed byte and a plain byte.
  /// </summary>
  public class C2C_PktCommonInEnd: StructWrapper
  {
    public new const int SizeBits = 16;
    public new const int SizeBytes = 2;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// The stored byte is cast straight to the enum, so a byte with no named member still reads
    /// back as that numeric enum value.
    /// </summary>
    public global::ELROLIA.Common.Dsg.Generated._main.C2C_RADIO_PKT_DATA_TYP pkt_typ
    {
      get { return (C2C_RADIO_PKT_DATA_TYP) ByteArrayExtensions.Get<byte>(Underlying, BytePtr); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr, (byte) value); }
    }
    public byte expected_node_idx
    {
      get { return Underlying.Span[BytePtr + 1]; }
      set { Underlying.Span[BytePtr + 1] = (byte) value; }
    }
    public C2C_PktCommonInEnd(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) { }
    public C2C_PktCommonInEnd(byte[] data): this(new Memory<byte>(data), 0) { }
    public C2C_PktCommonInEnd(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      // In hex mode the enum is cast back to byte to print its raw value; otherwise AppendFormat
      // prints the enum's ToString text, which is the member name when one matches.
      sb.AppendFormat((indentStr + "pkt_typ:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)pkt_typ:X2}" : pkt_typ);
      sb.AppendFormat((indentStr + "expected_node_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{expected_node_idx:X2}" : expected_node_idx);
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Three-byte record of three single-byte counters at offsets 0, 1 and 2.
  /// </summary>
  public class CANDbg: StructWrapper
  {
    public new const int SizeBits = 24;
    public new const int SizeBytes = 3;
    protected override int SizeBytesLocal => SizeBytes;
    public byte cnt_CAN_RFR0_RFL0
    {
      get { return Underlying.Span[BytePtr]; }
      set { Underlying.Span[BytePtr] = (byte) value; }
    }
    public byte cnt_CAN_RFR0_RFL1
    {
      get { return Underlying.Span[BytePtr + 1]; }
      set { Underlying.Span[BytePtr + 1] = (byte) value; }
    }
    public byte cnt_error
    {
      get { return Underlying.Span[BytePtr + 2]; }
      set { Underlying.Span[BytePtr + 2] = (byte) value; }
    }
    public CANDbg(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) { }
    public CANDbg(byte[] data): this(new Memory<byte>(data), 0) { }
    public CANDbg(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      sb.AppendFormat((indentStr + "cnt_CAN_RFR0_RFL0:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cnt_CAN_RFR0_RFL0:X2}" : cnt_CAN_RFR0_RFL0);
      sb.AppendFormat((indentStr + "cnt_CAN_RFR0_RFL1:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cnt_CAN_RFR0_RFL1:X2}" : cnt_CAN_RFR0_RFL1);
      sb.AppendFormat((indentStr + "cnt_error:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cnt_error:X2}" : cnt_error);
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Eight-byte record: a uint at bytes 0 to 3, a byte at 4, an enum byte at 5 and a two-byte
  /// reserved array.
  /// </summary>
  public class CAN_Cfg_AssignAddressReq: StructWrapper
  {
    public new const int SizeBits = 64;
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;
    public uint node_real_id
    {
      get { return ByteArrayExtensions.Get<uint>(Underlying, BytePtr); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr, (uint) value); }
    }
    public byte new_session_id
    {
      get { return Underlying.Span[BytePtr + 4]; }
      set { Underlying.Span[BytePtr + 4] = (byte) value; }
    }
    public global::ELROLIA.Common.Dsg.Generated._main.CAN_CFG_DEVICE_TYPE dst_device_type
    {
      get { return (CAN_CFG_DEVICE_TYPE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 5); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 5, (byte) value); }
    }
    public ArrayWrapper<byte> reserved { get; }
    /// <summary>
    /// 48 bits is byte 6, so the two reserved bytes fill bytes 6 and 7, the end of the record.
    /// </summary>
    public CAN_Cfg_AssignAddressReq(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      reserved = new ArrayWrapper<byte>(48 + bitIdx, underlying, 2);
    }
    public CAN_Cfg_AssignAddressReq(byte[] data): this(new Memory<byte>(data), 0) { }
    public CAN_Cfg_AssignAddressReq(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      // The uint prints as eight hex digits, so a value of 255 shows as 0x000000FF.
      sb.AppendFormat((indentStr + "node_real_id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{node_real_id:X8}" : node_real_id);
      sb.AppendFormat((indentStr + "new_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{new_session_id:X2}" : new_session_id);
      sb.AppendFormat((indentStr + "dst_device_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)dst_device_type:X2}" : dst_device_type);
      sb.AppendLine($"{indentStr}reserved: # byte");
      sb.AppendLine($"{reserved.PrettyPrint(indent + 2, hex)}");
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Eight-byte record: two ushorts at bytes 0 and 2, a byte at 4 and three reserved bytes.
  /// </summary>
  public class CAN_Cfg_EnterCfgModeReq: StructWrapper
  {
    public new const int SizeBits = 64;
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;
    public ushort baud_kbits
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr, (ushort) value); }
    }
    public ushort timeout_ms
    {
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 2, (ushort) value); }
    }
    public byte mode
    {
      get { return Underlying.Span[BytePtr + 4]; }
      set { Underlying.Span[BytePtr + 4] = (byte) value; }
    }
    public ArrayWrapper<byte> reserved { get; }
    /// <summary>
    /// 40 bits is byte 5, directly after mode at byte 4; three bytes fill bytes 5 to 7.
    /// </summary>
    public CAN_Cfg_EnterCfgModeReq(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      reserved = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
    }
    public CAN_Cfg_EnterCfgModeReq(byte[] data): this(new Memory<byte>(data), 0) { }
    public CAN_Cfg_EnterCfgModeReq(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      // Both ushort fields use four hex digits; in decimal mode the plain numeric value is
      // printed.
      sb.AppendFormat((indentStr + "baud_kbits:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{baud_kbits:X4}" : baud_kbits);
      sb.AppendFormat((indentStr + "timeout_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{timeout_ms:X4}" : timeout_ms);
      sb.AppendFormat((indentStr + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{mode:X2}" : mode);
      sb.AppendLine($"{indentStr}reserved: # byte");
      sb.AppendLine($"{reserved.PrettyPrint(indent + 2, hex)}");
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Two-byte record: a plain byte followed by an enum-typed byte; CAN_Cfg_OutXferReq below begins
  /// with the same two fields at the same offsets.
  /// </summary>
  public class CAN_Cfg_Header: StructWrapper
  {
    public new const int SizeBits = 16;
    public new const int SizeBytes = 2;
    protected override int SizeBytesLocal => SizeBytes;
    public byte dst_node_session_id
    {
      get { return Underlying.Span[BytePtr]; }
      set { Underlying.Span[BytePtr] = (byte) value; }
    }
    public global::ELROLIA.Common.Dsg.Generated._main.CAN_CFG_CMD_ID cmd_id
    {
      // Any byte value converts to the enum without checking, so unrecognised codes read back
      // unchanged.
      get { return (CAN_CFG_CMD_ID) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 1); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 1, (byte) value); }
    }
    public CAN_Cfg_Header(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) { }
    public CAN_Cfg_Header(byte[] data): this(new Memory<byte>(data), 0) { }
    public CAN_Cfg_Header(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      sb.AppendFormat((indentStr + "dst_node_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dst_node_session_id:X2}" : dst_node_session_id);
      sb.AppendFormat((indentStr + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)cmd_id:X2}" : cmd_id);
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Sixteen-byte record whose properties cover bytes 0 to 13: three uints, a plain byte and an
  /// enum byte.
  /// </summary>
  public class CAN_Cfg_InXferState: StructWrapper
  {
    public new const int SizeBits = 128;
    public new const int SizeBytes = 16;
    protected override int SizeBytesLocal => SizeBytes;
    public uint requested_length
    {
      // requested_length, txed and crc32 sit at bytes 0, 4 and 8 as three four-byte fields.
      get { return ByteArrayExtensions.Get<uint>(Underlying, BytePtr); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr, (uint) value); }
    }
    public uint txed
    {
      get { return ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 4, (uint) value); }
    }
    public uint crc32
    {
      get { return ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 8); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 8, (uint) value); }
    }
    public byte current_xfer_type
    {
      get { return Underlying.Span[BytePtr + 12]; }
      set { Underlying.Span[BytePtr + 12] = (byte) value; }
    }
    /// <summary>
    /// Read and written as one byte, so only enum values that fit in a byte survive a round trip.
    /// </summary>
    public global::ELROLIA.Common.Dsg.Generated._main.CAN_XFER_FLAGS flags
    {
      get { return (CAN_XFER_FLAGS) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 13); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 13, (byte) value); }
    }
    /// <summary>
    /// Bytes 14 and 15 have no property, so they keep whatever the buffer already holds and are
    /// left out of PrettyPrint.
    /// </summary>
    public CAN_Cfg_InXferState(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) { }
    public CAN_Cfg_InXferState(byte[] data): this(new Memory<byte>(data), 0) { }
    public CAN_Cfg_InXferState(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      sb.AppendFormat((indentStr + "requested_length:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{requested_length:X8}" : requested_length);
      sb.AppendFormat((indentStr + "txed:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{txed:X8}" : txed);
      sb.AppendFormat((indentStr + "crc32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc32:X8}" : crc32);
      sb.AppendFormat((indentStr + "current_xfer_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{current_xfer_type:X2}" : current_xfer_type);
      // Hex output casts back to byte, so a combination of flags still prints as a single
      // two-digit value.
      sb.AppendFormat((indentStr + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Four-byte record: two bytes followed by a ushort at offset 2.
  /// </summary>
  public class CAN_Cfg_OutXferAns: StructWrapper
  {
    public new const int SizeBits = 32;
    public new const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Here cmd_id is a plain byte, not the CAN_CFG_CMD_ID enum that the other records use for a
    /// field of that name, so it prints as a number in either mode.
    /// </summary>
    public byte cmd_id
    {
      get { return Underlying.Span[BytePtr]; }
      set { Underlying.Span[BytePtr] = (byte) value; }
    }
    public byte reserved
    {
      get { return Underlying.Span[BytePtr + 1]; }
      set { Underlying.Span[BytePtr + 1] = (byte) value; }
    }
    public ushort buffer_bytes_available
    {
      // Occupies bytes 2 and 3.
      get { return ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 2, (ushort) value); }
    }
    public CAN_Cfg_OutXferAns(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) { }
    public CAN_Cfg_OutXferAns(byte[] data): this(new Memory<byte>(data), 0) { }
    public CAN_Cfg_OutXferAns(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      sb.AppendFormat((indentStr + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cmd_id:X2}" : cmd_id);
      sb.AppendFormat((indentStr + "reserved:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{reserved:X2}" : reserved);
      sb.AppendFormat((indentStr + "buffer_bytes_available:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{buffer_bytes_available:X4}" : buffer_bytes_available);
      return sb.ToString().Trim('\n');
    }
  }
  /// <summary>
  /// Eight-byte record: the same first two fields as CAN_Cfg_Header, then two enum bytes at offsets
  /// 2 and 3 and a uint at bytes 4 to 7.
  /// </summary>
  public class CAN_Cfg_OutXferReq: StructWrapper
  {
    public new const int SizeBits = 64;
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;
    public byte dst_node_session_id
    {
      get { return Underlying.Span[BytePtr]; }
      set { Underlying.Span[BytePtr] = (byte) value; }
    }
    public global::ELROLIA.Common.Dsg.Generated._main.CAN_CFG_CMD_ID cmd_id
    {
      get { return (CAN_CFG_CMD_ID) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 1); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 1, (byte) value); }
    }
    /// <summary>
    /// Stored as a single byte at offset 2 and cast to the enum on every read.
    /// </summary>
    public global::ELROLIA.Common.Dsg.Generated._main.CAN_XFER_TYPE xfer_type
    {
      get { return (CAN_XFER_TYPE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 2); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 2, (byte) value); }
    }
    public global::ELROLIA.Common.Dsg.Generated._main.CAN_XFER_FLAGS flags
    {
      get { return (CAN_XFER_FLAGS) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 3); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 3, (byte) value); }
    }
    /// <summary>
    /// Fills bytes 4 to 7, the end of the record.
    /// </summary>
    public uint arg
    {
      get { return ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4); }
      set { ByteArrayExtensions.Set(Underlying, BytePtr + 4, (uint) value); }
    }
    public CAN_Cfg_OutXferReq(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) { }
    public CAN_Cfg_OutXferReq(byte[] data): this(new Memory<byte>(data), 0) { }
    public CAN_Cfg_OutXferReq(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      var indentStr = new string(' ', indent);
      var sb = new System.Text.StringBuilder();
      sb.AppendFormat((indentStr + "dst_node_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dst_node_session_id:X2}" : dst_node_session_id);
      // Each enum field is cast to byte only in hex mode; in decimal mode the enum text is passed
      // to AppendFormat.
      sb.AppendFormat((indentStr + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)cmd_id:X2}" : cmd_id);
      sb.AppendFormat((indentStr + "xfer_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)xfer_type:X2}" : xfer_type);
      sb.AppendFormat((indentStr + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);
      // The uint uses X8, so hex output is always eight digits, for example 0x00001000 for 4096.
      sb.AppendFormat((indentStr + "arg:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{arg:X8}" : arg);
      return sb.ToString().Trim('\n');
    }
  }
}
