/*
 * Typed views over one shared byte buffer that is laid out as packed records for radio, CAN and
 * CPU-to-CPU data. Every class derives from StructWrapper and takes a Memory<byte> plus a starting
 * bit index. Scalar members read and write at BytePtr plus a fixed byte offset. Nested records and
 * arrays are built once in the constructor, at fixed bit offsets added to that same index. All
 * views therefore alias the caller's memory, so a write through any of them shows up in the
 * others. Several classes put more than one view at offset zero, which gives union-style overlays.
 */
#pragma warning disable 8618

#nullable enable
using System;
using Util;

namespace Util.c3.EmulInterface {
/// <summary>
/// A 496-byte record made of nested records and arrays. The byte offsets in its accessors and the
/// bit offsets in its constructor describe one layout, so changing one without the other shifts
/// fields onto each other.
/// </summary>
public class RadioDataCPU1 : StructWrapper {
 /// <summary>
 /// SizeBits is SizeBytes times 8. The constructor's offsets are in bits, and the accessors'
 /// offsets are in bytes.
 /// </summary>
 public const int SizeBits = 3968;
 public const int SizeBytes = 496;
 private readonly RadioDbg                  _rd;
 /// <summary>
 /// The ?? throw guard turns a null backing field into an InvalidOperationException instead of
 /// returning null. The same pattern is used for every nested member below.
 /// </summary>
 public RadioDbg                            rd                          => _rd                          ?? throw new InvalidOperationException();
 private readonly RadioStatusCommon         _rs;
 public RadioStatusCommon                   rs                          => _rs                          ?? throw new InvalidOperationException();
 private readonly RadioMainState            _radio_main_state;
 public RadioMainState                      radio_main_state            => _radio_main_state            ?? throw new InvalidOperationException();
 /// <summary>
 /// Bytes 412 and 413 equal bit 3296. That falls between radio_main_state at bit 3232 (byte 404)
 /// and pad at bit 3312 (byte 414), so radio_main_state occupies 8 bytes.
 /// </summary>
 public byte                                index_in_can1_frame
  {
   get => Underlying.Span[BytePtr + 412];
   set => Underlying.Span[BytePtr + 412] = value;
  }
 public byte                                index_in_can2_frame
  {
   get => Underlying.Span[BytePtr + 413];
   set => Underlying.Span[BytePtr + 413] = value;
  }

 private readonly ArrayWrapper<byte>        _pad           ;
 public ArrayWrapper<byte>                  pad                         => _pad                         ?? throw new InvalidOperationException();
 private readonly ArrayWrapper<byte>        _frames_since_last_received_pkt;
 public ArrayWrapper<byte>                  frames_since_last_received_pkt => _frames_since_last_received_pkt ?? throw new InvalidOperationException();
 private readonly ArrayWrapper<byte>        _distances_to_master;
 public ArrayWrapper<byte>                  distances_to_master         => _distances_to_master         ?? throw new InvalidOperationException();
 /// <summary>
 /// Bytes 480 to 483 follow distances_to_master, which starts at byte 448 and ends at 479 given its
 /// 32 single-byte entries. The value goes through ByteArrayExtensions rather than a direct span
 /// index because it spans four bytes.
 /// </summary>
 public uint                                calced_chaskey
  {
   get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 480);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 480, value);
  }
 private readonly FTickStates               _dbg_copy_ftick_states;
 public FTickStates                         dbg_copy_ftick_states       => _dbg_copy_ftick_states       ?? throw new InvalidOperationException();
 protected override Int32 SizeBytesLocal => SizeBytes;

#pragma warning disable CS8618
 /// <summary>
 /// RadioDbg starts at the record's bit 0, and rs starts at bit 1600 (byte 200), which leaves the
 /// first 200 bytes to RadioDbg. Each offset is added to bitIdx so that the record can sit anywhere
 /// inside a larger buffer.
 /// </summary>
 public RadioDataCPU1(Memory<byte> underlying, Int32 bitIdx) : base(underlying, bitIdx) {
  _rd = new RadioDbg(underlying, bitIdx);
  _rs = new RadioStatusCommon(underlying, 1600 + bitIdx);
  _radio_main_state = new RadioMainState(underlying, 3232 + bitIdx);
  _pad = new ArrayWrapper<Byte>(3312 + bitIdx, underlying, 2);
  _frames_since_last_received_pkt = new ArrayWrapper<Byte>(3328 + bitIdx, underlying, 32);
  _distances_to_master = new ArrayWrapper<Byte>(3584 + bitIdx, underlying, 32);
  // Bit 3872 is byte 484, so FTickStates gets the last 12 bytes before the 496-byte end.
  _dbg_copy_ftick_states = new FTickStates(underlying, 3872 + bitIdx);
 }
#pragma warning restore CS8618

 /// <summary>
 /// Gives the record its own zeroed buffer of exactly SizeBytes, starting at bit 0, so nothing else
 /// shares it.
 /// </summary>
 public RadioDataCPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0) {
 }
}
/// <summary>
/// An 18-byte radio packet made of four single-byte headers, two 16-bit fields, a nested payload, a
/// 16-bit hash field and a trailing 3-byte array.
/// </summary>
public class RadioSmallPacket : StructWrapper {
 public const int SizeBits = 144;
 public const int SizeBytes = 18;
 public byte                                pkt_length
  {
   get => Underlying.Span[BytePtr + 0];
   set => Underlying.Span[BytePtr + 0] = value;
  }
 public byte                                flags
  {
   get => Underlying.Span[BytePtr + 1];
   set => Underlying.Span[BytePtr + 1] = value;
  }
 public byte                                node_idx_rpt_info
  {
   get => Underlying.Span[BytePtr + 2];
   set => Underlying.Span[BytePtr + 2] = value;
  }
 public byte                                radio_frame
  {
   get => Underlying.Span[BytePtr + 3];
   set => Underlying.Span[BytePtr + 3] = value;
  }
 public UInt16                              memories
  {
   get => ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 4);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 4, value);
  }
 public UInt16                              unsafe_or_rpt_data
  {
   get => ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 6);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 6, value);
  }
 private readonly RadioSmallPacketPayload   _pl;
 public RadioSmallPacketPayload             pl                          => _pl          ?? throw new InvalidOperationException();
 /// <summary>
 /// The payload starts at bit 64 (byte 8) and runs to byte 12, which makes it 5 bytes long. That
 /// puts this 16-bit field at the odd offset 13, so it is read through ByteArrayExtensions and not
 /// as an aligned value.
 /// </summary>
 public UInt16                              shash
  {
   get => ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 13);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 13, value);
  }

 private readonly ArrayWrapper<byte>        _crc           ;
 public ArrayWrapper<byte>                  crc                         => _crc                         ?? throw new InvalidOperationException();
 protected override Int32 SizeBytesLocal => SizeBytes;

#pragma warning disable CS8618
 public RadioSmallPacket(Memory<byte> underlying, Int32 bitIdx) : base(underlying, bitIdx) {
  _pl = new RadioSmallPacketPayload(underlying, 64 + bitIdx);
  // Bit 120 is byte 15. Three byte entries fill bytes 15 to 17 and end exactly at SizeBytes.
  _crc = new ArrayWrapper<Byte>(120 + bitIdx, underlying, 3);
 }
#pragma warning restore CS8618

 public RadioSmallPacket() : this(new Memory<byte>(new byte[SizeBytes]), 0) {
 }
}
/// <summary>
/// A 16-byte record that reuses the packet's flags, node_idx_rpt_info, radio_frame, memories and
/// unsafe_or_rpt_data along with the same payload type, but at different offsets, and adds a 32-bit
/// radio_frame_upper. It has no pkt_length, shash or crc. Because the offsets differ, data from a
/// RadioSmallPacket has to be copied member by member, not as a block.
/// </summary>
public class RadioSmallSHashData : StructWrapper {
 public const int SizeBits = 128;
 public const int SizeBytes = 16;
 public UInt32                              radio_frame_upper
  {
   get => ByteArrayExtensions.Get<UInt32>(Underlying, BytePtr + 0);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
  }
 public byte                                flags
  {
   get => Underlying.Span[BytePtr + 4];
   set => Underlying.Span[BytePtr + 4] = value;
  }
 public byte                                node_idx_rpt_info
  {
   get => Underlying.Span[BytePtr + 5];
   set => Underlying.Span[BytePtr + 5] = value;
  }
 public byte                                radio_frame
  {
   get => Underlying.Span[BytePtr + 6];
   set => Underlying.Span[BytePtr + 6] = value;
  }

 private readonly RadioSmallPacketPayload   _payload;
 public RadioSmallPacketPayload             payload                     => _payload     ?? throw new InvalidOperationException();
 public UInt16                              memories
  {
   get => ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 12);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 12, value);
  }
 public UInt16                              unsafe_or_rpt_data
  {
   get => ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 14);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 14, value);
  }
 protected override Int32 SizeBytesLocal => SizeBytes;

#pragma warning disable CS8618
 public RadioSmallSHashData(Memory<byte> underlying, Int32 bitIdx) : base(underlying, bitIdx) {
  // Bit 56 is byte 7, so the 5-byte payload covers bytes 7 to 11, directly before memories at byte
  // 12.
  _payload = new RadioSmallPacketPayload(underlying, 56 + bitIdx);
 }
#pragma warning restore CS8618

 public RadioSmallSHashData() : this(new Memory<byte>(new byte[SizeBytes]), 0) {
 }
}
/// <summary>
/// A 12-byte CAN record. can_id takes bytes 0 and 1, the payload union starts at bit 32 (byte 4)
/// and runs to byte 11, and bytes 2 and 3 have no accessor.
/// </summary>
public class SimpleCAN_Packet : StructWrapper {
 public const int SizeBits = 96;
 public const int SizeBytes = 12;
 public UInt16                              can_id
  {
   get => ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 0);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
  }

 private readonly SimpleCAN_PayloadUnion    _payload;
 public SimpleCAN_PayloadUnion              payload                     => _payload     ?? throw new InvalidOperationException();
 protected override Int32 SizeBytesLocal => SizeBytes;

#pragma warning disable CS8618
 public SimpleCAN_Packet(Memory<byte> underlying, Int32 bitIdx) : base(underlying, bitIdx) {
  _payload = new SimpleCAN_PayloadUnion(underlying, 32 + bitIdx);
 }
#pragma warning restore CS8618

 public SimpleCAN_Packet() : this(new Memory<byte>(new byte[SizeBytes]), 0) {
 }
}
/// <summary>
/// A 12-byte overlay. Its raw word array and its structured packet view both start at bit 0, so
/// they read and write the same bytes.
/// </summary>
public class C2C_CPU1GeneralBlackChannel : StructWrapper {
 public const int SizeBits = 96;
 public const int SizeBytes = 12;
 private readonly ArrayWrapper<UInt32>      _u32           ;
 public ArrayWrapper<UInt32>                u32                         => _u32         ?? throw new InvalidOperationException();
 private readonly C2C_CPU1GeneralBlackChannelPkt _data;
 public C2C_CPU1GeneralBlackChannelPkt      data                        => _data        ?? throw new InvalidOperationException();
 protected override Int32 SizeBytesLocal => SizeBytes;

#pragma warning disable CS8618
 public C2C_CPU1GeneralBlackChannel(Memory<byte> underlying, Int32 bitIdx) : base(underlying, bitIdx) {
  // Three UInt32 entries cover all 96 bits, which lets the whole record be copied or compared word
  // by word.
  _u32 = new ArrayWrapper<UInt32>(0 + bitIdx, underlying, 3);
  _data = new C2C_CPU1GeneralBlackChannelPkt(underlying, 0 + bitIdx);
 }
#pragma warning restore CS8618

 public C2C_CPU1GeneralBlackChannel() : this(new Memory<byte>(new byte[SizeBytes]), 0) {
 }
}
/// <summary>
/// A 32-byte overlay with no tag of its own. The raw byte array covers the full record, and the
/// header, small-packet and timer views all begin at the same byte. Writing through one view
/// changes what the others read.
/// </summary>
public class C2C_CPU1NonCRCDataInEnd1 : StructWrapper {
 public const int SizeBits = 256;
 public const int SizeBytes = 32;
 private readonly ArrayWrapper<byte>        _d             ;
 public ArrayWrapper<byte>                  d                           => _d           ?? throw new InvalidOperationException();
 private readonly C2C_PktCommonInEnd        _header;
 public C2C_PktCommonInEnd                  header                      => _header      ?? throw new InvalidOperationException();
 private readonly C2C_SmallPktInTheEnd      _small_pkt;
 public C2C_SmallPktInTheEnd                small_pkt                   => _small_pkt   ?? throw new InvalidOperationException();
 private readonly C2C_TimerInfo             _timer_info;
 public C2C_TimerInfo                       timer_info                  => _timer_info  ?? throw new InvalidOperationException();
 protected override Int32 SizeBytesLocal => SizeBytes;

#pragma warning disable CS8618
 public C2C_CPU1NonCRCDataInEnd1(Memory<byte> underlying, Int32 bitIdx) : base(underlying, bitIdx) {
  // The array is sized with SizeBytes, so it always spans the whole record, whatever the nested
  // views cover.
  _d = new ArrayWrapper<Byte>(0 + bitIdx, underlying, SizeBytes);
  _header = new C2C_PktCommonInEnd(underlying, 0 + bitIdx);
  _small_pkt = new C2C_SmallPktInTheEnd(underlying, 0 + bitIdx);
  _timer_info = new C2C_TimerInfo(underlying, 0 + bitIdx);
 }
#pragma warning restore CS8618

 public C2C_CPU1NonCRCDataInEnd1() : this(new Memory<byte>(new byte[SizeBytes]), 0) {
 }
}
/// <summary>
/// A 115-byte payload union. The raw buffer and seven request and reply views all start at byte 0.
/// The class stores nothing that says which view is valid, so the caller must choose one from data
/// held elsewhere.
/// </summary>
public class RadioMisc_AllPayloadsUnion : StructWrapper {
 public const int SizeBits = 920;
 public const int SizeBytes = 115;
 private readonly ArrayWrapper<byte>        _buffer        ;
 public ArrayWrapper<byte>                  buffer                      => _buffer      ?? throw new InvalidOperationException();
 private readonly RadioMisc_Req_Enumerate   _req_enumerate;
 public RadioMisc_Req_Enumerate             req_enumerate               => _req_enumerate ?? throw new InvalidOperationException();
 private readonly RadioMisc_Req_CynotoIn     _req_cynoto_in;
 public RadioMisc_Req_CynotoIn               req_cynoto_in                => _req_cynoto_in ?? throw new InvalidOperationException();
 private readonly RadioMisc_Req_FillBuffer  _req_fill_buffer;
 public RadioMisc_Req_FillBuffer            req_fill_buffer             => _req_fill_buffer ?? throw new InvalidOperationException();
 private readonly RadioMisc_Req_BBL_PrepareFlash _req_bbl_prepare_flash;
 public RadioMisc_Req_BBL_PrepareFlash      req_bbl_prepare_flash       => _req_bbl_prepare_flash ?? throw new InvalidOperationException();
 private readonly RadioMisc_Ping            _ping;
 public RadioMisc_Ping                      ping                        => _ping        ?? throw new InvalidOperationException();
 private readonly RadioMisc_GeneralStatus   _status_code;
 public RadioMisc_GeneralStatus             status_code                 => _status_code ?? throw new InvalidOperationException();
 private readonly RadioMisc_NOK             _nok           ;
 public RadioMisc_NOK                       nok                         => _nok         ?? throw new InvalidOperationException();
 protected override Int32 SizeBytesLocal => SizeBytes;

#pragma warning disable CS8618
 public RadioMisc_AllPayloadsUnion(Memory<byte> underlying, Int32 bitIdx) : base(underlying, bitIdx) {
  _buffer = new ArrayWrapper<Byte>(0 + bitIdx, underlying, SizeBytes);
  _req_enumerate = new RadioMisc_Req_Enumerate(underlying, 0 + bitIdx);
  _req_cynoto_in = new RadioMisc_Req_CynotoIn(underlying, 0 + bitIdx);
  _req_fill_buffer = new RadioMisc_Req_FillBuffer(underlying, 0 + bitIdx);
  _req_bbl_prepare_flash = new RadioMisc_Req_BBL_PrepareFlash(underlying, 0 + bitIdx);
  _ping = new RadioMisc_Ping(underlying, 0 + bitIdx);
  _status_code = new RadioMisc_GeneralStatus(underlying, 0 + bitIdx);
  _nok = new RadioMisc_NOK(underlying, 0 + bitIdx);
 }
#pragma warning restore CS8618

 public RadioMisc_AllPayloadsUnion() : this(new Memory<byte>(new byte[SizeBytes]), 0) {
 }
}
/// <summary>
/// The 160-byte record passed from CPU1 to CPU2. It is a header followed by fixed-offset sections,
/// and those sections tile the record back to back, as the constructor's offsets show.
/// </summary>
public class C2C_CPU1To2Data : StructWrapper {
 public const int SizeBits = 1280;
 public const int SizeBytes = 160;
 private readonly C2CHeader                 _header;
 public C2CHeader                           header                      => _header      ?? throw new InvalidOperationException();
 private readonly C2C_CPU1EarlyNonCRCData   _nocrc_data_start;
 public C2C_CPU1EarlyNonCRCData             nocrc_data_start            => _nocrc_data_start ?? throw new InvalidOperationException();
 /// <summary>
 /// nocrc_data_start begins at bit 64 (byte 8), so byte 12 here gives it 4 bytes.
 /// </summary>
 public byte                                pktCounter
  {
   get => Underlying.Span[BytePtr + 12];
   set => Underlying.Span[BytePtr + 12] = value;
  }
 public byte                                tick_1kHz
  {
   get => Underlying.Span[BytePtr + 13];
   set => Underlying.Span[BytePtr + 13] = value;
  }

 private readonly ArrayWrapper<byte>        _pad0          ;
 public ArrayWrapper<byte>                  pad0                        => _pad0        ?? throw new InvalidOperationException();
 private readonly C2C_UnionTimersToBeSynced _timer_to_be_synced;
 public C2C_UnionTimersToBeSynced           timer_to_be_synced          => _timer_to_be_synced ?? throw new InvalidOperationException();
 private readonly C2C_SignalsFromCPU1       _signals_from_cpu1;
 public C2C_SignalsFromCPU1                 signals_from_cpu1           => _signals_from_cpu1 ?? throw new InvalidOperationException();
 private readonly C2C_CPU1DirectPayload     _payload       ;
 public C2C_CPU1DirectPayload               payload                     => _payload     ?? throw new InvalidOperationException();
 private readonly C2C_CPU1GeneralBlackChannel _gblch_to_cpu2;
 public C2C_CPU1GeneralBlackChannel         gblch_to_cpu2               => _gblch_to_cpu2 ?? throw new InvalidOperationException();
 /// <summary>
 /// gblch_to_cpu2 starts at bit 448 (byte 56) and is 12 bytes long, so it ends at byte 67. This
 /// field begins directly after it at byte 68.
 /// </summary>
 public UInt16                              pad1
  {
   get => ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 68);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 68, value);
  }
 public UInt16                              tick_counter_synced_low16
  {
   get => ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 70);
   set => ByteArrayExtensions.Set(Underlying, BytePtr + 70, value);
  }
 /// <summary>
 /// Byte 72 is the last scalar before can_pkts at bit 608 (byte 76). Bytes 73 to 75 have no
 /// accessor.
 /// </summary>
 public byte                                cpu1_simplecan_flags
  {
   get => Underlying.Span[BytePtr + 72];
   set => Underlying.Span[BytePtr + 72] = value;
  }

 private readonly CompoundArrayWrapper<C2C_CANData> _can_pkts    ;
 public CompoundArrayWrapper<C2C_CANData>   can_pkts                    => _can_pkts    ?? throw new InvalidOperationException();
 private readonly ArrayWrapper<UInt32>      _fillup        ;
 public ArrayWrapper<UInt32>                fillup                      => _fillup      ?? throw new InvalidOperationException();
 private readonly C2C_CPU1NonCRCDataInEnd1  _nocrc_data_end1;
 public C2C_CPU1NonCRCDataInEnd1            nocrc_data_end1             => _nocrc_data_end1 ?? throw new InvalidOperationException();
 private readonly C2C_CPU1NonCRCDataInEnd2  _nocrc_data_end2;
 public C2C_CPU1NonCRCDataInEnd2            nocrc_data_end2             => _nocrc_data_end2 ?? throw new InvalidOperationException();
 protected override Int32 SizeBytesLocal => SizeBytes;

#pragma warning disable CS8618
 public C2C_CPU1To2Data(Memory<byte> underlying, Int32 bitIdx) : base(underlying, bitIdx) {
  // The offsets chain from one section to the next. The header covers bits 0 to 63,
  // timer_to_be_synced covers bytes 16 to 19, signals_from_cpu1 covers 24 bytes up to byte 43, and
  // payload covers 12 bytes up to byte 55.
  _header = new C2CHeader(underlying, bitIdx);
  _nocrc_data_start = new C2C_CPU1EarlyNonCRCData(underlying, 64 + bitIdx);
  _pad0 = new ArrayWrapper<Byte>(112 + bitIdx, underlying, 2);
  _timer_to_be_synced = new C2C_UnionTimersToBeSynced(underlying, 128 + bitIdx);
  _signals_from_cpu1 = new C2C_SignalsFromCPU1(underlying, 160 + bitIdx);
  _payload = new C2C_CPU1DirectPayload(underlying, 352 + bitIdx);
  _gblch_to_cpu2 = new C2C_CPU1GeneralBlackChannel(underlying, 448 + bitIdx);
  // Bit 608 plus two elements at a 96-bit step gives 800. That is exactly where fillup begins, so
  // growing the element count or the step without moving the later sections would overlap them.
  _can_pkts = new CompoundArrayWrapper<C2C_CANData>(608 + bitIdx, 96, underlying, 2);
  // Six UInt32 entries starting at bit 800 (byte 100) run to byte 123, which equals bit 992, where
  // nocrc_data_end1 starts.
  _fillup = new ArrayWrapper<UInt32>(800 + bitIdx, underlying, 6);
  _nocrc_data_end1 = new C2C_CPU1NonCRCDataInEnd1(underlying, 992 + bitIdx);
  // nocrc_data_end1 takes 256 bits from byte 124 to byte 155. That leaves bytes 156 to 159, the
  // last 4 bytes of the record, to this section.
  _nocrc_data_end2 = new C2C_CPU1NonCRCDataInEnd2(underlying, 1248 + bitIdx);
 }
#pragma warning restore CS8618

 public C2C_CPU1To2Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {
 }
}
}
