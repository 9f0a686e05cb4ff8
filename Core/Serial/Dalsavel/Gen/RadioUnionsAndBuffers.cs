/*
 * Lays radio packet formats, receive and transmit buffers and several unions over a shared
 * Memory<byte>, so each field is read and written in place at a bit offset instead of being copied
 * out. Every wrapper hands the same underlying memory to its members. Union-style classes start
 * all members at the same bitIdx so the views alias one another, while the buffer classes put
 * members at fixed bit offsets after a leading PreRadioPacket. Each plain class has a _BB
 * counterpart exactly 32 times its size, where every byte of the plain layout occupies 8 uint
 * entries (256 bits). Parameterless constructors allocate a zeroed array of SizeBytes at bit 0,
 * and the other constructor lets a parent embed the wrapper at an offset inside a larger buffer.
 */
using System;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Buffers.Binary;
using Util;
using Serial;
using Serial.Dalsavel;
namespace Serial.Dalsavel.Gen {
  /// <summary>
  /// Overlay of a data record and a one-element uint array, both starting at bitIdx, so the single
  /// idxes element covers the first 32 bits of the data record.
  /// </summary>
  public class CanRadioDbgDataInstanceUnion : StructWrapper {
    /// <summary>
    /// SizeBits is always SizeBytes * 8, here 592 * 8 = 4736, and the byte count reaches
    /// StructWrapper through the SizeBytesLocal override.
    /// </summary>
    public const int SizeBits = 4736;
    public const int SizeBytes = 592;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    /// <summary>
    /// Hides the backing field in the debugger so only the property shows; the same attribute
    /// appears on every backing field below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly CanRadioDbgDataEmbInstance _data;
    /// <summary>
    /// Returns the view built once in the constructor, so repeated reads give the same instance;
    /// the throw backs the NotNull return annotation.
    /// </summary>
    public CanRadioDbgDataEmbInstance data { [return: NotNull] get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioDbgDataEmbInstance Serial.Dalsavel.Gen.CanRadioDbgDataInstanceUnion::data()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _idxes;
    public ArrayWrapper<uint> idxes { [return: NotNull] get => _idxes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioDbgDataInstanceUnion::idxes()' is null."); }

    public CanRadioDbgDataInstanceUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      // Both views start at bitIdx; writing through data changes what idxes reads and the reverse.
      _data = new CanRadioDbgDataEmbInstance(underlying, bitIdx);
      _idxes = new ArrayWrapper<uint>(bitIdx, underlying, new[]{1});
    }
    /// <summary>
    /// Allocates 592 zeroed bytes at bit 0; the literal has to stay equal to SizeBytes or the views
    /// would run past or short of the buffer.
    /// </summary>
    public CanRadioDbgDataInstanceUnion() : this(new Memory<byte>(new byte[592]), 0) { }
  }

  /// <summary>
  /// Counterpart of CanRadioDbgDataInstanceUnion at 32 times the size: 592 * 32 = 18944 bytes.
  /// </summary>
  public class CanRadioDbgDataInstanceUnion_BB : StructWrapper {
    public const int SizeBits = 151552;
    public const int SizeBytes = 18944;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly CanRadioDbgDataEmbInstance_BB _data;
    public CanRadioDbgDataEmbInstance_BB data { [return: NotNull] get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioDbgDataEmbInstance_BB Serial.Dalsavel.Gen.CanRadioDbgDataInstanceUnion_BB::data()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _idxes;
    public ArrayWrapper<uint> idxes { [return: NotNull] get => _idxes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.CanRadioDbgDataInstanceUnion_BB::idxes()' is null."); }

    public CanRadioDbgDataInstanceUnion_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      _data = new CanRadioDbgDataEmbInstance_BB(underlying, bitIdx);
      // Dimensions {1, 32} give one entry of 32 uint values, 1024 bits, matching the plain union's
      // single 32-bit idxes at one word per bit.
      _idxes = new ArrayWrapper<uint>(bitIdx, underlying, new[]{1, 32});
    }
    public CanRadioDbgDataInstanceUnion_BB() : this(new Memory<byte>(new byte[18944]), 0) { }
  }

  /// <summary>
  /// 128-byte union in which a byte array and five packet formats all start at bitIdx. The class
  /// keeps no record of which format the bytes currently hold, so callers must pick the right view
  /// themselves.
  /// </summary>
  public class RadioPacket : StructWrapper {
    public const int SizeBits = 1024;
    public const int SizeBytes = 128;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<byte> _u8;
    public ArrayWrapper<byte> u8 { [return: NotNull] get => _u8 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.RadioPacket::u8()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioEnterCfgPacket _enter_cfg;
    public RadioEnterCfgPacket enter_cfg { [return: NotNull] get => _enter_cfg ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioEnterCfgPacket Serial.Dalsavel.Gen.RadioPacket::enter_cfg()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioEnterCfgReply _reply_cfg;
    public RadioEnterCfgReply reply_cfg { [return: NotNull] get => _reply_cfg ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioEnterCfgReply Serial.Dalsavel.Gen.RadioPacket::reply_cfg()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioCfgCynotoTunnelPacket _cynoto_tunnel;
    public RadioCfgCynotoTunnelPacket cynoto_tunnel { [return: NotNull] get => _cynoto_tunnel ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioCfgCynotoTunnelPacket Serial.Dalsavel.Gen.RadioPacket::cynoto_tunnel()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioNormalPacket _nrml;
    public RadioNormalPacket nrml { [return: NotNull] get => _nrml ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioNormalPacket Serial.Dalsavel.Gen.RadioPacket::nrml()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioSmallPacket _small;
    public RadioSmallPacket small { [return: NotNull] get => _small ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioSmallPacket Serial.Dalsavel.Gen.RadioPacket::small()' is null."); }

    public RadioPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      // Length comes from SizeBytes, so u8 spans exactly the 128 bytes the packet formats share.
      _u8 = new ArrayWrapper<byte>(bitIdx, underlying, new[]{SizeBytes});
      // Every format shares bitIdx, so filling enter_cfg overwrites the same bytes later read
      // through nrml, small or the others.
      _enter_cfg = new RadioEnterCfgPacket(underlying, bitIdx);
      _reply_cfg = new RadioEnterCfgReply(underlying, bitIdx);
      _cynoto_tunnel = new RadioCfgCynotoTunnelPacket(underlying, bitIdx);
      _nrml = new RadioNormalPacket(underlying, bitIdx);
      _small = new RadioSmallPacket(underlying, bitIdx);
    }
    public RadioPacket() : this(new Memory<byte>(new byte[128]), 0) { }
  }

  /// <summary>
  /// Counterpart of RadioPacket at 128 * 32 = 4096 bytes, keeping the same five overlaid formats.
  /// </summary>
  public class RadioPacket_BB : StructWrapper {
    public const int SizeBits = 32768;
    public const int SizeBytes = 4096;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _u8;
    /// <summary>
    /// Despite the name, u8 here is a uint array: 128 entries of 8 words each, 128 * 8 * 32 = 32768
    /// bits, equal to SizeBits.
    /// </summary>
    public ArrayWrapper<uint> u8 { [return: NotNull] get => _u8 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioPacket_BB::u8()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioEnterCfgPacket_BB _enter_cfg;
    public RadioEnterCfgPacket_BB enter_cfg { [return: NotNull] get => _enter_cfg ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioEnterCfgPacket_BB Serial.Dalsavel.Gen.RadioPacket_BB::enter_cfg()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioEnterCfgReply_BB _reply_cfg;
    public RadioEnterCfgReply_BB reply_cfg { [return: NotNull] get => _reply_cfg ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioEnterCfgReply_BB Serial.Dalsavel.Gen.RadioPacket_BB::reply_cfg()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioCfgCynotoTunnelPacket_BB _cynoto_tunnel;
    public RadioCfgCynotoTunnelPacket_BB cynoto_tunnel { [return: NotNull] get => _cynoto_tunnel ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioCfgCynotoTunnelPacket_BB Serial.Dalsavel.Gen.RadioPacket_BB::cynoto_tunnel()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioNormalPacket_BB _nrml;
    public RadioNormalPacket_BB nrml { [return: NotNull] get => _nrml ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioNormalPacket_BB Serial.Dalsavel.Gen.RadioPacket_BB::nrml()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioSmallPacket_BB _small;
    public RadioSmallPacket_BB small { [return: NotNull] get => _small ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioSmallPacket_BB Serial.Dalsavel.Gen.RadioPacket_BB::small()' is null."); }

    public RadioPacket_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      // All views again start at bitIdx, so this 128 by 8 word array aliases every format below.
      _u8 = new ArrayWrapper<uint>(bitIdx, underlying, new[]{128, 8});
      _enter_cfg = new RadioEnterCfgPacket_BB(underlying, bitIdx);
      _reply_cfg = new RadioEnterCfgReply_BB(underlying, bitIdx);
      _cynoto_tunnel = new RadioCfgCynotoTunnelPacket_BB(underlying, bitIdx);
      _nrml = new RadioNormalPacket_BB(underlying, bitIdx);
      _small = new RadioSmallPacket_BB(underlying, bitIdx);
    }
    public RadioPacket_BB() : this(new Memory<byte>(new byte[4096]), 0) { }
  }

  /// <summary>
  /// Same two-view overlay as CanRadioDbgDataInstanceUnion over a 116-byte record: idxes covers its
  /// first 32 bits.
  /// </summary>
  public class old_CanRadioCompleteDataUnion : StructWrapper {
    public const int SizeBits = 928;
    public const int SizeBytes = 116;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly old_CanRadioCompleteData _dbg_data;
    public old_CanRadioCompleteData dbg_data { [return: NotNull] get => _dbg_data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.old_CanRadioCompleteData Serial.Dalsavel.Gen.old_CanRadioCompleteDataUnion::dbg_data()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _idxes;
    public ArrayWrapper<uint> idxes { [return: NotNull] get => _idxes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioCompleteDataUnion::idxes()' is null."); }

    public old_CanRadioCompleteDataUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      _dbg_data = new old_CanRadioCompleteData(underlying, bitIdx);
      _idxes = new ArrayWrapper<uint>(bitIdx, underlying, new[]{1});
    }
    /// <summary>
    /// Allocates 116 zeroed bytes; keep this in step with SizeBytes.
    /// </summary>
    public old_CanRadioCompleteDataUnion() : this(new Memory<byte>(new byte[116]), 0) { }
  }

  /// <summary>
  /// Counterpart at 116 * 32 = 3712 bytes.
  /// </summary>
  public class old_CanRadioCompleteDataUnion_BB : StructWrapper {
    public const int SizeBits = 29696;
    public const int SizeBytes = 3712;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly old_CanRadioCompleteData_BB _dbg_data;
    public old_CanRadioCompleteData_BB dbg_data { [return: NotNull] get => _dbg_data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.old_CanRadioCompleteData_BB Serial.Dalsavel.Gen.old_CanRadioCompleteDataUnion_BB::dbg_data()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _idxes;
    public ArrayWrapper<uint> idxes { [return: NotNull] get => _idxes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioCompleteDataUnion_BB::idxes()' is null."); }

    public old_CanRadioCompleteDataUnion_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      _dbg_data = new old_CanRadioCompleteData_BB(underlying, bitIdx);
      // One entry of 32 words, the word-per-bit form of the plain union's single 32-bit idxes.
      _idxes = new ArrayWrapper<uint>(bitIdx, underlying, new[]{1, 32});
    }
    public old_CanRadioCompleteDataUnion_BB() : this(new Memory<byte>(new byte[3712]), 0) { }
  }

  /// <summary>
  /// 240-byte receive frame: pre starts at byte 0, pads fill bytes 108 to 110, status is byte 111
  /// and packet takes bytes 112 to 239, since 112 + 128 = 240.
  /// </summary>
  public class RadioRxTotalBuffer : StructWrapper {
    public const int SizeBits = 1920;
    public const int SizeBytes = 240;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly PreRadioPacket _pre;
    public PreRadioPacket pre { [return: NotNull] get => _pre ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.PreRadioPacket Serial.Dalsavel.Gen.RadioRxTotalBuffer::pre()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<byte> _pads;
    public ArrayWrapper<byte> pads { [return: NotNull] get => _pads ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.RadioRxTotalBuffer::pads()' is null."); }
    /// <summary>
    /// Reads and writes one byte directly at BytePtr + 111 with no backing field, so the change is
    /// visible to any other view over the same memory; an underlying buffer too short for that
    /// index makes the Span indexer throw.
    /// </summary>
    public byte status { get { return Underlying.Span[BytePtr + 111]; } set { Underlying.Span[BytePtr + 111] = value; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioPacket _packet;
    public RadioPacket packet { [return: NotNull] get => _packet ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioPacket Serial.Dalsavel.Gen.RadioRxTotalBuffer::packet()' is null."); }

    public RadioRxTotalBuffer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      _pre = new PreRadioPacket(underlying, bitIdx);
      // Bit 864 is byte 108; three pad bytes reach byte 110, leaving 111 for status.
      _pads = new ArrayWrapper<byte>(864 + bitIdx, underlying, new[]{3});
      // Bit 896 is byte 112, and the packet's 128 bytes end exactly at SizeBytes.
      _packet = new RadioPacket(underlying, 896 + bitIdx);
    }
    public RadioRxTotalBuffer() : this(new Memory<byte>(new byte[240]), 0) { }
  }

  /// <summary>
  /// Counterpart of RadioRxTotalBuffer: every plain byte offset becomes that offset times 256 bits,
  /// so 108 maps to 27648, 111 to 28416 and 112 to 28672, and 28672 + 32768 = 61440 = SizeBits.
  /// </summary>
  public class RadioRxTotalBuffer_BB : StructWrapper {
    public const int SizeBits = 61440;
    public const int SizeBytes = 7680;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly PreRadioPacket_BB _pre;
    public PreRadioPacket_BB pre { [return: NotNull] get => _pre ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.PreRadioPacket_BB Serial.Dalsavel.Gen.RadioRxTotalBuffer_BB::pre()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _pads;
    public ArrayWrapper<uint> pads { [return: NotNull] get => _pads ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioRxTotalBuffer_BB::pads()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _status;
    public ArrayWrapper<uint> status { [return: NotNull] get => _status ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioRxTotalBuffer_BB::status()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioPacket_BB _packet;
    public RadioPacket_BB packet { [return: NotNull] get => _packet ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioPacket_BB Serial.Dalsavel.Gen.RadioRxTotalBuffer_BB::packet()' is null."); }

    /// <summary>
    /// Status is an 8-word array here rather than a byte property, because one plain byte occupies
    /// 8 words in this layout.
    /// </summary>
    public RadioRxTotalBuffer_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      _pre = new PreRadioPacket_BB(underlying, bitIdx);
      // Three pad entries of 8 words span bits 27648 to 28416, where status begins.
      _pads = new ArrayWrapper<uint>(27648 + bitIdx, underlying, new[]{3, 8});
      // Eight words are 256 bits, so status ends at 28672, the start of packet.
      _status = new ArrayWrapper<uint>(28416 + bitIdx, underlying, new[]{8});
      _packet = new RadioPacket_BB(underlying, 28672 + bitIdx);
    }
    public RadioRxTotalBuffer_BB() : this(new Memory<byte>(new byte[7680]), 0) { }
  }

  /// <summary>
  /// 240-byte transmit frame with pre and packet at the same offsets as RadioRxTotalBuffer; bytes
  /// 108 to 111 hold four single-byte fields instead of three pads and status. A receive and a
  /// transmit wrapper over the same memory therefore agree on pre and packet.
  /// </summary>
  public class RadioTxTotalBuffer : StructWrapper {
    public const int SizeBits = 1920;
    public const int SizeBytes = 240;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly PreRadioPacket _pre;
    public PreRadioPacket pre { [return: NotNull] get => _pre ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.PreRadioPacket Serial.Dalsavel.Gen.RadioTxTotalBuffer::pre()' is null."); }
    /// <summary>
    /// This and the next three properties each address one byte at BytePtr plus a fixed offset, 108
    /// through 111, with no backing field.
    /// </summary>
    public byte pad { get { return Underlying.Span[BytePtr + 108]; } set { Underlying.Span[BytePtr + 108] = value; } }
    public byte cmd0_stx_on { get { return Underlying.Span[BytePtr + 109]; } set { Underlying.Span[BytePtr + 109] = value; } }
    public byte cmd1_flush_tx { get { return Underlying.Span[BytePtr + 110]; } set { Underlying.Span[BytePtr + 110] = value; } }
    public byte cmd2_tx_buf { get { return Underlying.Span[BytePtr + 111]; } set { Underlying.Span[BytePtr + 111] = value; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioPacket _packet;
    public RadioPacket packet { [return: NotNull] get => _packet ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioPacket Serial.Dalsavel.Gen.RadioTxTotalBuffer::packet()' is null."); }

    public RadioTxTotalBuffer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      // Only pre and packet get wrapper objects; the byte properties above cover bytes 108 to 111
      // directly.
      _pre = new PreRadioPacket(underlying, bitIdx);
      // Bit 896 is byte 112, the same packet offset as the receive buffer.
      _packet = new RadioPacket(underlying, 896 + bitIdx);
    }
    public RadioTxTotalBuffer() : this(new Memory<byte>(new byte[240]), 0) { }
  }

  /// <summary>
  /// Counterpart of RadioTxTotalBuffer at 7680 bytes; the four command fields step by 256 bits
  /// each, one plain byte apart.
  /// </summary>
  public class RadioTxTotalBuffer_BB : StructWrapper {
    public const int SizeBits = 61440;
    public const int SizeBytes = 7680;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly PreRadioPacket_BB _pre;
    public PreRadioPacket_BB pre { [return: NotNull] get => _pre ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.PreRadioPacket_BB Serial.Dalsavel.Gen.RadioTxTotalBuffer_BB::pre()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _pad;
    public ArrayWrapper<uint> pad { [return: NotNull] get => _pad ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioTxTotalBuffer_BB::pad()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _cmd0_stx_on;
    public ArrayWrapper<uint> cmd0_stx_on { [return: NotNull] get => _cmd0_stx_on ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioTxTotalBuffer_BB::cmd0_stx_on()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _cmd1_flush_tx;
    public ArrayWrapper<uint> cmd1_flush_tx { [return: NotNull] get => _cmd1_flush_tx ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioTxTotalBuffer_BB::cmd1_flush_tx()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _cmd2_tx_buf;
    public ArrayWrapper<uint> cmd2_tx_buf { [return: NotNull] get => _cmd2_tx_buf ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioTxTotalBuffer_BB::cmd2_tx_buf()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioPacket_BB _packet;
    public RadioPacket_BB packet { [return: NotNull] get => _packet ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioPacket_BB Serial.Dalsavel.Gen.RadioTxTotalBuffer_BB::packet()' is null."); }

    public RadioTxTotalBuffer_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      _pre = new PreRadioPacket_BB(underlying, bitIdx);
      // Each field is 8 words: pad at 27648 (byte 108 * 256), then 27904, 28160 and 28416 for
      // bytes 109 to 111.
      _pad = new ArrayWrapper<uint>(27648 + bitIdx, underlying, new[]{8});
      _cmd0_stx_on = new ArrayWrapper<uint>(27904 + bitIdx, underlying, new[]{8});
      _cmd1_flush_tx = new ArrayWrapper<uint>(28160 + bitIdx, underlying, new[]{8});
      _cmd2_tx_buf = new ArrayWrapper<uint>(28416 + bitIdx, underlying, new[]{8});
      // 28672 is byte 112 * 256, matching the receive counterpart so both place packet alike.
      _packet = new RadioPacket_BB(underlying, 28672 + bitIdx);
    }
    public RadioTxTotalBuffer_BB() : this(new Memory<byte>(new byte[7680]), 0) { }
  }

  /// <summary>
  /// Overlay of the structured receive buffer and the byte and word array views. All three start at
  /// bitIdx and span the same 240 bytes.
  /// </summary>
  public class RadioRxTotalBufferUnion : StructWrapper {
    public const int SizeBits = 1920;
    public const int SizeBytes = 240;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly RadioRxTotalBuffer _b;
    public RadioRxTotalBuffer b { [return: NotNull] get => _b ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RadioRxTotalBuffer Serial.Dalsavel.Gen.RadioRxTotalBufferUnion::b()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<byte> _u8;
    public ArrayWrapper<byte> u8 { [return: NotNull] get => _u8 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.RadioRxTotalBufferUnion::u8()' is null."); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly ArrayWrapper<uint> _u32;
    public ArrayWrapper<uint> u32 { [return: NotNull] get => _u32 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioRxTotalBufferUnion::u32()' is null."); }

    public RadioRxTotalBufferUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
      // The structured view's fields alias ranges of u8: status is u8 entry 111 and packet starts
      // at u8 entry 112.
      _b = new RadioRxTotalBuffer(underlying, bitIdx);
      // 240 bytes, or 60 words.
      _u8 = new ArrayWrapper<byte>(bitIdx, underlying, new[]{240});
      // With 4 bytes per word, u32 entry 27 covers bytes 108 to 111, the three pads plus status,
      // and entry 28 is the first word of packet.
      _u32 = new ArrayWrapper<uint>(bitIdx, underlying, new[]{60});
    }
    /// <summary>
    /// Allocates 240 zeroed bytes, shared by all three views.
    /// </summary>
    public RadioRxTotalBufferUnion() : this(new Memory<byte>(new byte[240]), 0) { }
  }

}
