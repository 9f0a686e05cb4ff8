/*
 * Lays out radio and CAN debug records as named views over a Memory<byte> buffer, each class
 * pairing a fixed size with fields at fixed offsets from the position passed to its constructor.
 * The compact classes CanRadioRepeatedDebugData and CanRadioSignals mix scalar properties with
 * small arrays. CanRadioRepeatedDebugData_BB and CanRadioSignals_BB hold one uint element per bit
 * of the matching compact field, so a 4-byte CanRadioSignals becomes 32 uints, or 128 bytes, in
 * CanRadioSignals_BB. Every constructor builds its arrays once over the caller's buffer, so reads
 * and writes go straight to its bytes. The parameterless constructors allocate a zeroed buffer of
 * the class's own size.
 */
using Util;
namespace Serial.Dalsavel.Gen
{
/// <summary>
/// Fills 1024 bytes with seven uint arrays laid end to end, each starting where the previous one
/// ends.
/// </summary>
public class CanRadioPrimaryDebugData_BB : StructWrapper
{
 public const int SizeBits = 8192;
 public const int SizeBytes = 1024;

 /// <summary>
 /// Backing fields are hidden from debugger views, so the arrays are inspected through their public
 /// properties.
 /// </summary>
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _networkd_id;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _my_serial_nr;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _rtc_ms;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _can1_access;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _can2_access;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _led_indication;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _dummy;
 /// <summary>
 /// Reports the 1024-byte size to StructWrapper.
 /// </summary>
 protected override int SizeBytesLocal => SizeBytes;
 public ArrayWrapper<uint> networkd_id => _networkd_id ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB::networkd_id()' is null.");
 public ArrayWrapper<uint> my_serial_nr => _my_serial_nr ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB::my_serial_nr()' is null.");
 public ArrayWrapper<uint> rtc_ms => _rtc_ms ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB::rtc_ms()' is null.");
 public ArrayWrapper<uint> can1_access => _can1_access ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB::can1_access()' is null.");
 public ArrayWrapper<uint> can2_access => _can2_access ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB::can2_access()' is null.");
 public ArrayWrapper<uint> led_indication => _led_indication ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB::led_indication()' is null.");
 public ArrayWrapper<uint> dummy => _dummy ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB::dummy()' is null.");
 
 public CanRadioPrimaryDebugData_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
 {
 
  // Offsets are bits from bitIdx: 32 uints take 1024 bits, so my_serial_nr follows at 1024 and
  // rtc_ms at 2048, while the 16-uint can arrays take 512 bits each.
  _networkd_id = new ArrayWrapper<uint>(bitIdx + 0, underlying, new [] {32});
  _my_serial_nr = new ArrayWrapper<uint>(bitIdx + 1024, underlying, new [] {32});
  _rtc_ms = new ArrayWrapper<uint>(bitIdx + 2048, underlying, new [] {32});
  _can1_access = new ArrayWrapper<uint>(bitIdx + 3072, underlying, new [] {16});
  _can2_access = new ArrayWrapper<uint>(bitIdx + 3584, underlying, new [] {16});
  // An 8 by 8 array holds 64 uints, or 2048 bits, so the next field starts at 4096 + 2048 = 6144.
  _led_indication = new ArrayWrapper<uint>(bitIdx + 4096, underlying, new [] {8, 8});
  // 2 by 32 uints take the last 2048 bits, ending exactly at bit 8192, the record's SizeBits;
  // growing any earlier field would push this array past the end of a 1024-byte buffer.
  _dummy = new ArrayWrapper<uint>(bitIdx + 6144, underlying, new [] {2, 32});
 
 }
 /// <summary>
 /// Uses a zeroed buffer of exactly SizeBytes at bit 0, leaving no spare room after the last field.
 /// </summary>
 public CanRadioPrimaryDebugData_BB() : this(new System.Memory<byte>(new byte[1024]), 0)
 {
 
 }
}

/// <summary>
/// Matches CanRadioRepeatedDebugData field by field with one uint per bit. io_status, 16 bits
/// there, gets 16 uints here, so the 32-byte compact record becomes 32 × 8 uints × 4 bytes = 1024
/// bytes.
/// </summary>
public class CanRadioRepeatedDebugData_BB : StructWrapper
{
 public const int SizeBits = 8192;
 public const int SizeBytes = 1024;

 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _io_status;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _distance_to_master;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _dbg_data_schedule;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _temperature;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _voltage;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _io_is_valid_and_grp_ok;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _internalSignals;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _radio_link;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _can1_link;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _dummy;
 protected override int SizeBytesLocal => SizeBytes;
 public ArrayWrapper<uint> io_status => _io_status ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::io_status()' is null.");
 public ArrayWrapper<uint> distance_to_master => _distance_to_master ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::distance_to_master()' is null.");
 public ArrayWrapper<uint> dbg_data_schedule => _dbg_data_schedule ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::dbg_data_schedule()' is null.");
 public ArrayWrapper<uint> temperature => _temperature ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::temperature()' is null.");
 public ArrayWrapper<uint> voltage => _voltage ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::voltage()' is null.");
 public ArrayWrapper<uint> io_is_valid_and_grp_ok => _io_is_valid_and_grp_ok ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::io_is_valid_and_grp_ok()' is null.");
 public ArrayWrapper<uint> internalSignals => _internalSignals ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::internalSignals()' is null.");
 public ArrayWrapper<uint> radio_link => _radio_link ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::radio_link()' is null.");
 public ArrayWrapper<uint> can1_link => _can1_link ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::can1_link()' is null.");
 public ArrayWrapper<uint> dummy => _dummy ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB::dummy()' is null.");
 
 public CanRadioRepeatedDebugData_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
 {
 
  _io_status = new ArrayWrapper<uint>(bitIdx + 0, underlying, new [] {16});
  // Byte-sized compact fields get 8 uints, or 256 bits, each, so distance_to_master runs from bit
  // 512 to 768.
  _distance_to_master = new ArrayWrapper<uint>(bitIdx + 512, underlying, new [] {8});
  _dbg_data_schedule = new ArrayWrapper<uint>(bitIdx + 768, underlying, new [] {8});
  _temperature = new ArrayWrapper<uint>(bitIdx + 1024, underlying, new [] {8});
  _voltage = new ArrayWrapper<uint>(bitIdx + 1280, underlying, new [] {8});
  _io_is_valid_and_grp_ok = new ArrayWrapper<uint>(bitIdx + 1536, underlying, new [] {16});
  // 8 ushorts of 16 bits become an 8 by 16 grid of 128 uints, or 4096 bits, which is why
  // radio_link starts at 2048 + 4096 = 6144.
  _internalSignals = new ArrayWrapper<uint>(bitIdx + 2048, underlying, new [] {8, 16});
  _radio_link = new ArrayWrapper<uint>(bitIdx + 6144, underlying, new [] {16});
  _can1_link = new ArrayWrapper<uint>(bitIdx + 6656, underlying, new [] {16});
  // The single compact uint becomes 1 by 32 uints, closing the record at 7168 + 1024 = 8192 bits.
  _dummy = new ArrayWrapper<uint>(bitIdx + 7168, underlying, new [] {1, 32});
 
 }
 public CanRadioRepeatedDebugData_BB() : this(new System.Memory<byte>(new byte[1024]), 0)
 {
 
 }
}

/// <summary>
/// Each of the 4 bytes of CanRadioSignals is spread over 8 uints here, giving the {4, 8} shape and
/// 4 × 8 × 4 = 128 bytes.
/// </summary>
public class CanRadioSignals_BB : StructWrapper
{
 public const int SizeBits = 1024;
 public const int SizeBytes = 128;

 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _dummy;
 protected override int SizeBytesLocal => SizeBytes;
 public ArrayWrapper<uint> dummy => _dummy ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioSignals_BB::dummy()' is null.");
 
 public CanRadioSignals_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
 {
 
  _dummy = new ArrayWrapper<uint>(bitIdx + 0, underlying, new [] {4, 8});
 
 }
 public CanRadioSignals_BB() : this(new System.Memory<byte>(new byte[128]), 0)
 {
 
 }
}

/// <summary>
/// Compact 32-byte record. Scalar properties use byte offsets from BytePtr, and the two arrays use
/// bit offsets from bitIdx.
/// </summary>
public class CanRadioRepeatedDebugData : StructWrapper
{
 public const int SizeBits = 256;
 public const int SizeBytes = 32;

 public ushort io_status
 {
  // Starts at BytePtr itself with no added offset, covering bytes 0 and 1.
  get => Underlying.Get<ushort>(BytePtr);
  set => Underlying.Set<ushort>(BytePtr, value);
 }
 public byte distance_to_master
 {
  get => Underlying.Span[BytePtr + 2];
  set => Underlying.Span[BytePtr + 2] = value;
 }
 public byte dbg_data_schedule
 {
  get => Underlying.Span[BytePtr + 3];
  set => Underlying.Span[BytePtr + 3] = value;
 }
 public byte temperature
 {
  get => Underlying.Span[BytePtr + 4];
  set => Underlying.Span[BytePtr + 4] = value;
 }
 public byte voltage
 {
  get => Underlying.Span[BytePtr + 5];
  set => Underlying.Span[BytePtr + 5] = value;
 }
 public ushort io_is_valid_and_grp_ok
 {
  get => Underlying.Get<ushort>(BytePtr + 6);
  set => Underlying.Set<ushort>(BytePtr + 6, value);
 }
 /// <summary>
 /// At bit 64 (byte 8), the 8 ushorts fill bytes 8 to 23, so radio_link resumes at byte 24.
 /// </summary>
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<ushort> _internalSignals;
 public ushort radio_link
 {
  get => Underlying.Get<ushort>(BytePtr + 24);
  set => Underlying.Set<ushort>(BytePtr + 24, value);
 }
 public ushort can1_link
 {
  get => Underlying.Get<ushort>(BytePtr + 26);
  set => Underlying.Set<ushort>(BytePtr + 26, value);
 }
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _dummy;
 protected override int SizeBytesLocal => SizeBytes;
 /// <summary>
 /// Throws only if the backing field is null; the constructor assigns both arrays.
 /// </summary>
 public ArrayWrapper<ushort> internalSignals => _internalSignals ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData::internalSignals()' is null.");
 public ArrayWrapper<uint> dummy => _dummy ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioRepeatedDebugData::dummy()' is null.");
 
 public CanRadioRepeatedDebugData(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
 {
 
  _internalSignals = new ArrayWrapper<ushort>(bitIdx + 64, underlying, new [] {8});
  // One uint at bit 224 (byte 28) fills bytes 28 to 31, ending the 32-byte record right after
  // can1_link at bytes 26 and 27.
  _dummy = new ArrayWrapper<uint>(bitIdx + 224, underlying, new [] {1});
 
 }
 public CanRadioRepeatedDebugData() : this(new System.Memory<byte>(new byte[32]), 0)
 {
 
 }
}

/// <summary>
/// Four bytes held only as a one-dimensional byte array that starts at the record's first bit.
/// </summary>
public class CanRadioSignals : StructWrapper
{
 public const int SizeBits = 32;
 public const int SizeBytes = 4;

 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<byte> _dummy;
 /// <summary>
 /// Returns the literal 4 instead of SizeBytes, so the two must be kept equal if the layout
 /// changes.
 /// </summary>
 protected override int SizeBytesLocal => 4;
 public ArrayWrapper<byte> dummy => _dummy ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.CanRadioSignals::dummy()' is null.");
 
 public CanRadioSignals(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
 {
 
  _dummy = new ArrayWrapper<byte>(bitIdx + 0, underlying, new [] {4});
 
 }
 /// <summary>
 /// Gives the record its own zeroed 4-byte buffer at bit 0.
 /// </summary>
 public CanRadioSignals() : this(new System.Memory<byte>(new byte[4]), 0)
 {
 
 }
}
}
