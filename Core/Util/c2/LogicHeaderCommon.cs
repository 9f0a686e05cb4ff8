/*
 * Maps an 88-byte header block onto shared memory. It holds four uint words at the start,
 * hardware-target bytes, a 20-byte config_sha1 array view at byte 22, two uint RAM fields at bytes
 * 44 and 48, and four 8-byte long values from byte 56 to 87. Each property reads or writes its
 * offset from BytePtr on every access.
 */
using System;
using System.Diagnostics;
using Util.C2.Protos;

namespace Util.c2
{
    public class LogicHeaderCommon : StructWrapper
    {
    public const int SizeBits = 704;
    public const int SizeBytes = 88;

    protected override int SizeBytesLocal => SizeBytes;
    public uint magic_val { get => this.Underlying.Get<uint>(this.BytePtr); set => Underlying.Set<uint>(BytePtr, value); }
    public uint header_version { get => this.Underlying.Get<uint>(this.BytePtr + 4); set => Underlying.Set<uint>(BytePtr + 4, value); }
    public uint flash_size { get => this.Underlying.Get<uint>(this.BytePtr + 8); set => Underlying.Set<uint>(BytePtr + 8, value); }
    public uint flash_crc { get => this.Underlying.Get<uint>(this.BytePtr + 12); set => Underlying.Set<uint>(BytePtr + 12, value); }
    public byte target_hw_pcb { get => this.Underlying.Span[this.BytePtr + 16]; set => Underlying.Span[BytePtr + 16] = value; }
    public byte target_hw_pcb_ver { get => this.Underlying.Span[this.BytePtr + 17]; set => Underlying.Span[BytePtr + 17] = value; }
    public ushort target_hw_extra { get => this.Underlying.Get<ushort>(this.BytePtr + 18); set => Underlying.Set<ushort>(BytePtr + 18, value); }
    public ushort compiler_generation { get => this.Underlying.Get<ushort>(this.BytePtr + 20); set => Underlying.Set<ushort>(BytePtr + 20, value); }
    /// <summary>
    /// 16 × 11 = 176 bits places this array at byte 22, right after compiler_generation. Its 20
    /// bytes, the size of a SHA-1 digest, end at byte 42, leaving bytes 42–43 unmapped before
    /// ram_data_size.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> configSha1;
    public ArrayWrapper<byte> config_sha1 => this.configSha1!;
    public uint ram_data_size { get => this.Underlying.Get<uint>(this.BytePtr + 44); set => Underlying.Set<uint>(BytePtr + 44, value); }
    public uint ram_data_address { get => this.Underlying.Get<uint>(this.BytePtr + 48); set => Underlying.Set<uint>(BytePtr + 48, value); }
    /// <summary>
    /// Bytes 52–55 have no accessor, so the four long fields sit on 8-byte boundaries at 56, 64, 72
    /// and 80. The last one ends at SizeBytes 88.
    /// </summary>
    public long init { get => this.Underlying.Get<long>(this.BytePtr + 56); set => Underlying.Set<long>(BytePtr + 56, value); }
    public long input_handling { get => this.Underlying.Get<long>(this.BytePtr + 64); set => Underlying.Set<long>(BytePtr + 64, value); }
    public long logic { get => this.Underlying.Get<long>(this.BytePtr + 72); set => Underlying.Set<long>(BytePtr + 72, value); }
    public long main_loop { get => this.Underlying.Get<long>(this.BytePtr + 80); set => Underlying.Set<long>(BytePtr + 80, value); }
    public LogicHeaderCommon(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { this.configSha1 = new ArrayWrapper<byte>(16 * 11 + bitIdx, underlying, 20); }
    public LogicHeaderCommon() : this(new byte[SizeBytes], 0) { }
    }
    }
