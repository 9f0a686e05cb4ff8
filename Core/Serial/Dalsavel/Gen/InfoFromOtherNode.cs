/*
 * Gives named read/write access to a 120-byte record held in a Memory<byte> buffer. Scalar
 * properties read and write at fixed byte offsets from BytePtr. The six array fields are
 * ArrayWrapper views that the constructor builds once, at bit offsets from bitIdx, over the same
 * buffer. Nothing is copied, so every setter changes the caller's bytes directly. The
 * parameterless constructor gives the record its own zeroed buffer at offset 0.
 */
using Util;
namespace Serial.Dalsavel.Gen
{
public class InfoFromOtherNode : StructWrapper
{
 /// <summary>
 /// SizeBits is SizeBytes times 8. The fields below tile bytes 0 to 119 with no gap, ending with
 /// pads2 at bytes 112 to 119.
 /// </summary>
 public const int SizeBits = 960;
 public const int SizeBytes = 120;

 public byte padIdx2
 {
  get => Underlying.Span[BytePtr + 0];
  set => Underlying.Span[BytePtr + 0] = value;
 }
 public byte voltage
 {
  get => Underlying.Span[BytePtr + 1];
  set => Underlying.Span[BytePtr + 1] = value;
 }
 public ushort ioStatus
 {
  get => Underlying.Get<ushort>(BytePtr + 2);
  set => Underlying.Set<ushort>(BytePtr + 2, value);
 }
 public uint networkID
 {
  get => Underlying.Get<uint>(BytePtr + 4);
  set => Underlying.Set<uint>(BytePtr + 4, value);
 }
 /// <summary>
 /// Covers bytes 8 to 23: the constructor places it at bit 64 (byte 8) with 8 ushort elements of 2
 /// bytes each, which is why cpu1majorVersion starts at byte 24.
 /// </summary>
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<ushort> _internalSignals;
 public byte cpu1majorVersion
 {
  get => Underlying.Span[BytePtr + 24];
  set => Underlying.Span[BytePtr + 24] = value;
 }
 public byte cpu1preVersion
 {
  get => Underlying.Span[BytePtr + 25];
  set => Underlying.Span[BytePtr + 25] = value;
 }
 public byte cpu2majorVersion
 {
  get => Underlying.Span[BytePtr + 26];
  set => Underlying.Span[BytePtr + 26] = value;
 }
 public byte cpu2preVersion
 {
  get => Underlying.Span[BytePtr + 27];
  set => Underlying.Span[BytePtr + 27] = value;
 }
 public uint crcOfSerials
 {
  get => Underlying.Get<uint>(BytePtr + 28);
  set => Underlying.Set<uint>(BytePtr + 28, value);
 }
 public uint password
 {
  get => Underlying.Get<uint>(BytePtr + 32);
  set => Underlying.Set<uint>(BytePtr + 32, value);
 }
 public uint rtc
 {
  get => Underlying.Get<uint>(BytePtr + 36);
  set => Underlying.Set<uint>(BytePtr + 36, value);
 }
 public ushort radioAccess
 {
  get => Underlying.Get<ushort>(BytePtr + 40);
  set => Underlying.Set<ushort>(BytePtr + 40, value);
 }
 public ushort canAccess
 {
  get => Underlying.Get<ushort>(BytePtr + 42);
  set => Underlying.Set<ushort>(BytePtr + 42, value);
 }
 public ushort instantFailedIO
 {
  get => Underlying.Get<ushort>(BytePtr + 44);
  set => Underlying.Set<ushort>(BytePtr + 44, value);
 }
 public ushort accumulated100msFailedIO
 {
  get => Underlying.Get<ushort>(BytePtr + 46);
  set => Underlying.Set<ushort>(BytePtr + 46, value);
 }
 public uint cfgID
 {
  get => Underlying.Get<uint>(BytePtr + 48);
  set => Underlying.Set<uint>(BytePtr + 48, value);
 }
 public ushort canMemories
 {
  get => Underlying.Get<ushort>(BytePtr + 52);
  set => Underlying.Set<ushort>(BytePtr + 52, value);
 }
 public short temperature
 {
  // Signed, unlike the other multi-byte scalars; it occupies bytes 54 and 55, directly before
  // maxLostInRow at bit 448, which is byte 56.
  get => Underlying.Get<short>(BytePtr + 54);
  set => Underlying.Set<short>(BytePtr + 54, value);
 }
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<byte> _maxLostInRow;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<byte> _pktRLossCounter;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<byte> _pktDLossCounter;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<byte> _rssiInfo;
 [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
 private readonly ArrayWrapper<uint> _pads2;
 /// <summary>
 /// Reports the 120-byte record size to StructWrapper.
 /// </summary>
 protected override int SizeBytesLocal => SizeBytes;
 /// <summary>
 /// The throw is reached only if the backing field is null; the constructor assigns all six array
 /// fields, so after construction each property returns its wrapper.
 /// </summary>
 public ArrayWrapper<ushort> internalSignals => _internalSignals ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Serial.Dalsavel.Gen.InfoFromOtherNode::internalSignals()' is null.");
 public ArrayWrapper<byte> maxLostInRow => _maxLostInRow ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.InfoFromOtherNode::maxLostInRow()' is null.");
 public ArrayWrapper<byte> pktRLossCounter => _pktRLossCounter ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.InfoFromOtherNode::pktRLossCounter()' is null.");
 public ArrayWrapper<byte> pktDLossCounter => _pktDLossCounter ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.InfoFromOtherNode::pktDLossCounter()' is null.");
 public ArrayWrapper<byte> rssiInfo => _rssiInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.InfoFromOtherNode::rssiInfo()' is null.");
 public ArrayWrapper<uint> pads2 => _pads2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.InfoFromOtherNode::pads2()' is null.");
 
 public InfoFromOtherNode(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
 {
 
  // Array offsets are in bits relative to bitIdx, and dividing by 8 gives the byte position: 448
  // is byte 56, and 16 one-byte counters end at byte 72, where pktRLossCounter (bit 576) begins.
  _internalSignals = new ArrayWrapper<ushort>(bitIdx + 64, underlying, new [] {8});
  _maxLostInRow = new ArrayWrapper<byte>(bitIdx + 448, underlying, new [] {16});
  _pktRLossCounter = new ArrayWrapper<byte>(bitIdx + 576, underlying, new [] {16});
  _pktDLossCounter = new ArrayWrapper<byte>(bitIdx + 704, underlying, new [] {16});
  _rssiInfo = new ArrayWrapper<byte>(bitIdx + 832, underlying, new [] {8});
  // Two uints at bit 896 (byte 112) fill bytes 112 to 119, the last eight of the 120.
  _pads2 = new ArrayWrapper<uint>(bitIdx + 896, underlying, new [] {2});
 
 }
 /// <summary>
 /// Allocates a fresh 120-byte array, zero-filled by the runtime, so every field reads as zero
 /// until set and the record shares no bytes with any other buffer.
 /// </summary>
 public InfoFromOtherNode() : this(new System.Memory<byte>(new byte[120]), 0)
 {
 
 }
}
}
