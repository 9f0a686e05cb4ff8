/*
 * Defines fixed-layout views that read and write packed binary records in place inside a shared
 * Memory<byte>, so emulator data can be edited field by field without copying it into separate
 * objects. Each class derives from StructWrapper and is built from a buffer plus a starting bit
 * index. Its properties map to fixed offsets from that start. Nested structs and arrays are built
 * in the constructor on the same buffer at bit offsets. Union-like classes place several views at
 * the same start, so writing through one changes what the others read. Each parameterless
 * constructor allocates a zeroed buffer of exactly SizeBytes and starts at bit 0.
 */
namespace Util.c3.EmulInterface
{
    using Util;
    using System;
    
    /// <summary>
    /// Maps a 48-byte debug record: single bytes and multi-byte integers at fixed byte offsets,
    /// plus an 8-element ushort array at bytes 16 to 31. The properties below follow offset order.
    /// Bytes 46 and 47 lie inside SizeBytes but have no accessor, so they are reached only through
    /// the raw buffer.
    /// </summary>
    public class old_CanRadioDebugData : StructWrapper
    {
        /// <summary>
        /// Always SizeBytes times 8; the two constants must change together if the record grows.
        /// </summary>
        public const int SizeBits = 384;
        
        /// <summary>
        /// Fixed record length; the parameterless constructor allocates exactly this many bytes.
        /// </summary>
        public const int SizeBytes = 48;
        
        /// <summary>
        /// Created once in the constructor at bit 128 of this record on the caller's buffer, so
        /// element writes land directly in record bytes 16 to 31.
        /// </summary>
        private readonly ArrayWrapper<ushort> internalSignalsArray;
        
        /// <summary>
        /// Reports the record length to the base class; it returns the constant, not the length of
        /// the buffer it was given.
        /// </summary>
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public byte frameNr
        {
            get
            {
                // Single-byte fields index the span directly; wider fields below go through Get
                // and Set with the same BytePtr-relative byte offset.
                return this.Underlying.Span[this.BytePtr];
            }
            set
            {
                this.Underlying.Span[this.BytePtr] = value;
            }
        }
        public byte mappingVersion
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 1)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 1)] = value;
            }
        }
        public byte u8FrameNrAccuracy
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 2)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 2)] = value;
            }
        }
        public byte instantFailedIODetected
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 3)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 3)] = value;
            }
        }
        public uint serialNr
        {
            get
            {
                // Four bytes at offsets 4 to 7, so the next field, temperature, starts at 8.
                return this.Underlying.Get<uint>((this.BytePtr + 4));
            }
            set
            {
                this.Underlying.Set<uint>((this.BytePtr + 4), value);
            }
        }
        public byte temperature
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 8)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 8)] = value;
            }
        }
        public byte voltage
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 9)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 9)] = value;
            }
        }
        public ushort old_ioStatus
        {
            get
            {
                // Bytes 10 and 11; io_status at offset 40 is a separate location, so writing one
                // does not change the other.
                return this.Underlying.Get<ushort>((this.BytePtr + 10));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 10), value);
            }
        }
        public uint networkID
        {
            get
            {
                // Bytes 12 to 15, ending just before internalSignals, which the constructor places
                // at bit 128, that is byte 16.
                return this.Underlying.Get<uint>((this.BytePtr + 12));
            }
            set
            {
                this.Underlying.Set<uint>((this.BytePtr + 12), value);
            }
        }
        public ArrayWrapper<ushort> internalSignals
        {
            get
            {
                // Returns the array view built in the constructor; it throws
                // InvalidOperationException instead of returning null.
                return this.internalSignalsArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.old_CanRadioDebugData::internalSignals()' is null.");
            }
        }
        public byte cpu1majorVersion
        {
            get
            {
                // Byte 32 follows the eight-ushort internalSignals block at bytes 16 to 31 (16 + 8
                // × 2 = 32).
                return this.Underlying.Span[(this.BytePtr + 32)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 32)] = value;
            }
        }
        public byte cpu1preVersion
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 33)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 33)] = value;
            }
        }
        public byte cpu2majorVersion
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 34)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 34)] = value;
            }
        }
        public byte cpu2preVersion
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 35)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 35)] = value;
            }
        }
        /// <summary>
        /// The LED and IO words occupy bytes 36 to 45 as five consecutive ushorts.
        /// </summary>
        public ushort led_grn
        {
            get
            {
                return this.Underlying.Get<ushort>((this.BytePtr + 36));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 36), value);
            }
        }
        public ushort led_red
        {
            get
            {
                return this.Underlying.Get<ushort>((this.BytePtr + 38));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 38), value);
            }
        }
        public ushort io_status
        {
            get
            {
                return this.Underlying.Get<ushort>((this.BytePtr + 40));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 40), value);
            }
        }
        public ushort io_is_valid
        {
            get
            {
                return this.Underlying.Get<ushort>((this.BytePtr + 42));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 42), value);
            }
        }
        public ushort not_long_tmo
        {
            get
            {
                // Last mapped field, at bytes 44 and 45.
                return this.Underlying.Get<ushort>((this.BytePtr + 44));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 44), value);
            }
        }
        /// <summary>
        /// Binds to an existing buffer at bitIdx. The scalar properties compute their position on
        /// each access, so only the array view is built here.
        /// </summary>
        public old_CanRadioDebugData(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // Nested views take a bit index, not a byte offset: 128 + bitIdx puts the array 16
            // bytes after this record's start, and the int array gives one dimension of 8
            // elements.
            this.internalSignalsArray = new ArrayWrapper<ushort>((128 + bitIdx), underlying, new int[] {
                        8});
        }
        /// <summary>
        /// Allocates a standalone zero-filled 48-byte record starting at bit 0, for use when no
        /// enclosing buffer exists.
        /// </summary>
        public old_CanRadioDebugData() : 
                this(new Memory<byte>(new byte[old_CanRadioDebugData.SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 4-byte union: ftick and tick both read and write the same uint at BytePtr, so setting one
    /// changes what the other returns.
    /// </summary>
    public class C2C_UnionTimersToBeSynced : StructWrapper
    {
        public const int SizeBits = 32;
        
        public const int SizeBytes = 4;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public uint ftick
        {
            get
            {
                return this.Underlying.Get<uint>(this.BytePtr);
            }
            set
            {
                this.Underlying.Set<uint>(this.BytePtr, value);
            }
        }
        public uint tick
        {
            get
            {
                // Same location as ftick; for example, setting ftick to 5 makes tick read 5.
                return this.Underlying.Get<uint>(this.BytePtr);
            }
            set
            {
                this.Underlying.Set<uint>(this.BytePtr, value);
            }
        }
        /// <summary>
        /// No nested views to build; both properties compute their position from BytePtr on each
        /// access.
        /// </summary>
        public C2C_UnionTimersToBeSynced(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
        }
        public C2C_UnionTimersToBeSynced() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 40-byte union of two overlapping views that both begin at this record's start: 16 ushorts
    /// covering the first 32 bytes and 40 single bytes covering the whole record.
    /// </summary>
    public class RadioMemAndRepeatData : StructWrapper
    {
        public const int SizeBits = 320;
        
        public const int SizeBytes = 40;
        
        private readonly ArrayWrapper<ushort> memsArray;
        
        private readonly ArrayWrapper<byte> dblRptInfoArray;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public ArrayWrapper<ushort> mems
        {
            get
            {
                return this.memsArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.RadioMemAndRepeatData::mems()' is null.");
            }
        }
        public ArrayWrapper<byte> dbl_rpt_info
        {
            get
            {
                return this.dblRptInfoArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.RadioMemAndRepeatData::dbl_rpt_info()' is null.");
            }
        }
        public RadioMemAndRepeatData(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // 16 × 2 = 32 bytes, so the last 8 bytes of the record are reachable only through
            // dbl_rpt_info.
            this.memsArray = new ArrayWrapper<ushort>(bitIdx, underlying, new int[] {
                        16});
            // Same start bit as memsArray, so dbl_rpt_info[0] and dbl_rpt_info[1] are the two
            // bytes of mems[0]. The length SizeBytes covers the whole record.
            this.dblRptInfoArray = new ArrayWrapper<byte>(bitIdx, underlying, new int[] {
                        SizeBytes});
        }
        public RadioMemAndRepeatData() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 4-byte union: rpt_data views the bytes as two ushorts and dbg_data as one uint, both
    /// starting at the record start.
    /// </summary>
    public class RepeatDelayOrDbgIndex : StructWrapper
    {
        public const int SizeBits = 32;
        
        public const int SizeBytes = 4;
        
        private readonly ArrayWrapper<ushort> rptDataArray;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public ArrayWrapper<ushort> rpt_data
        {
            get
            {
                return this.rptDataArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.RepeatDelayOrDbgIndex::rpt_data()' is null.");
            }
        }
        public uint dbg_data
        {
            get
            {
                // Reads the same four bytes that rpt_data[0] and rpt_data[1] cover together.
                return this.Underlying.Get<uint>(this.BytePtr);
            }
            set
            {
                this.Underlying.Set<uint>(this.BytePtr, value);
            }
        }
        public RepeatDelayOrDbgIndex(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // 2 × 2 bytes equals SizeBytes, so this array and dbg_data cover exactly the same
            // bytes.
            this.rptDataArray = new ArrayWrapper<ushort>(bitIdx, underlying, new int[] {
                        2});
        }
        public RepeatDelayOrDbgIndex() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 2-byte union offering signed and unsigned 8- and 16-bit views of the same bytes; for each
    /// view, element count times element size equals SizeBytes.
    /// </summary>
    public class UnionInt16Block : StructWrapper
    {
        public const int SizeBits = 16;
        
        public const int SizeBytes = 2;
        
        private readonly ArrayWrapper<sbyte> i8Array;
        
        private readonly ArrayWrapper<byte> u8Array;
        
        private readonly ArrayWrapper<short> i16Array;
        
        private readonly ArrayWrapper<ushort> u16Array;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public ArrayWrapper<sbyte> i8
        {
            get
            {
                return this.i8Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.SByte> Util.c3.EmulInterface.UnionInt16Block::i8()' is null.");
            }
        }
        public ArrayWrapper<byte> u8
        {
            get
            {
                return this.u8Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.UnionInt16Block::u8()' is null.");
            }
        }
        public ArrayWrapper<short> i16
        {
            get
            {
                return this.i16Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Int16> Util.c3.EmulInterface.UnionInt16Block::i16()' is null.");
            }
        }
        public ArrayWrapper<ushort> u16
        {
            get
            {
                return this.u16Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.UnionInt16Block::u16()' is null.");
            }
        }
        public UnionInt16Block(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // All four views start at bitIdx. Two 1-byte elements and one 2-byte element both span
            // the full block, so a write through any view is visible in the others.
            this.i8Array = new ArrayWrapper<sbyte>(bitIdx, underlying, new int[] {
                        2});
            this.u8Array = new ArrayWrapper<byte>(bitIdx, underlying, new int[] {
                        2});
            this.i16Array = new ArrayWrapper<short>(bitIdx, underlying, new int[] {
                        1});
            this.u16Array = new ArrayWrapper<ushort>(bitIdx, underlying, new int[] {
                        1});
        }
        public UnionInt16Block() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 4-byte union with signed and unsigned 8-, 16- and 32-bit array views over the same bytes.
    /// It is the element type of the six-element arrays in C2C_SignalsFromCPU1 and
    /// C2C_SignalsFromCPU2.
    /// </summary>
    public class UnionIntBlock : StructWrapper
    {
        public const int SizeBits = 32;
        
        public const int SizeBytes = 4;
        
        private readonly ArrayWrapper<sbyte> i8Array;
        
        private readonly ArrayWrapper<byte> u8Array;
        
        private readonly ArrayWrapper<short> i16Array;
        
        private readonly ArrayWrapper<ushort> u16Array;
        
        private readonly ArrayWrapper<int> i32Array;
        
        private readonly ArrayWrapper<uint> u32Array;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public ArrayWrapper<sbyte> i8
        {
            get
            {
                return this.i8Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.SByte> Util.c3.EmulInterface.UnionIntBlock::i8()' is null.");
            }
        }
        public ArrayWrapper<byte> u8
        {
            get
            {
                return this.u8Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.UnionIntBlock::u8()' is null.");
            }
        }
        public ArrayWrapper<short> i16
        {
            get
            {
                return this.i16Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Int16> Util.c3.EmulInterface.UnionIntBlock::i16()' is null.");
            }
        }
        public ArrayWrapper<ushort> u16
        {
            get
            {
                return this.u16Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.UnionIntBlock::u16()' is null.");
            }
        }
        public ArrayWrapper<int> i32
        {
            get
            {
                return this.i32Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Int32> Util.c3.EmulInterface.UnionIntBlock::i32()' is null.");
            }
        }
        public ArrayWrapper<uint> u32
        {
            get
            {
                return this.u32Array ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.UnionIntBlock::u32()' is null.");
            }
        }
        public UnionIntBlock(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // Counts are chosen so each view spans exactly 4 bytes: 4 × 1, 2 × 2 and 1 × 4.
            // Writing u32[0] therefore rewrites every element of the byte and 16-bit views.
            this.i8Array = new ArrayWrapper<sbyte>(bitIdx, underlying, new int[] {
                        4});
            this.u8Array = new ArrayWrapper<byte>(bitIdx, underlying, new int[] {
                        4});
            this.i16Array = new ArrayWrapper<short>(bitIdx, underlying, new int[] {
                        2});
            this.u16Array = new ArrayWrapper<ushort>(bitIdx, underlying, new int[] {
                        2});
            this.i32Array = new ArrayWrapper<int>(bitIdx, underlying, new int[] {
                        1});
            this.u32Array = new ArrayWrapper<uint>(bitIdx, underlying, new int[] {
                        1});
        }
        public UnionIntBlock() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }

    /// <summary>
    /// Two 64-bit fields back to back, radioSettings at bytes 0 to 7 and serialNumbers at bytes 8
    /// to 15, filling the 16-byte record.
    /// </summary>
    public class SettingsMain: StructWrapper
    {
        public const int SizeBits = 128;
        
        public const int SizeBytes = 16;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public long radioSettings
        {
            get
            {
                // Read as one signed long through Get; no sub-fields inside the value are split
                // out here.
                return this.Underlying.Get<long>(this.BytePtr);
            }
            set
            {
                this.Underlying.Set<long>(this.BytePtr, value);
            }
        }
        public long serialNumbers
        {
            get
            {
                return this.Underlying.Get<long>((this.BytePtr + 8));
            }
            set
            {
                this.Underlying.Set<long>((this.BytePtr + 8), value);
            }
        }
        public SettingsMain(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
        }
        public SettingsMain() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 12-byte packet: a nested payload view at the start, then bl_ch_idx, valid_typ and a 2-byte
    /// pad at bytes 8 to 11.
    /// </summary>
    public class C2C_CPU1GeneralBlackChannelPkt : StructWrapper
    {
        public const int SizeBits = 96;
        
        public const int SizeBytes = 12;
        
        /// <summary>
        /// Built on the same buffer at the packet's own start bit, so payload edits change this
        /// packet's bytes; the scalar fields below begin at byte 8.
        /// </summary>
        private readonly C2C_CPU1GeneralBlackChannelPktPayload payloadStruct;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public C2C_CPU1GeneralBlackChannelPktPayload payload
        {
            get
            {
                return this.payloadStruct ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_CPU1GeneralBlackChannelPktPayload Util.c3.EmulInterface.C2C_CPU1GeneralBlackChannelPkt::payload()' is null.");
            }
        }
        public byte bl_ch_idx
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 8)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 8)] = value;
            }
        }
        public byte valid_typ
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 9)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 9)] = value;
            }
        }
        public ushort pad
        {
            get
            {
                // Bytes 10 and 11 fill the record out to SizeBytes.
                return this.Underlying.Get<ushort>((this.BytePtr + 10));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 10), value);
            }
        }
        public C2C_CPU1GeneralBlackChannelPkt(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // The payload takes the unchanged bitIdx, that is offset 0 within this packet.
            this.payloadStruct = new C2C_CPU1GeneralBlackChannelPktPayload(underlying, bitIdx);
        }
        public C2C_CPU1GeneralBlackChannelPkt() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 180-byte block laid out as init1to2 at bit 0, init2to1 at bit 768 (byte 96), 16 uints at
    /// byte 100 and 4 debug uints at byte 164. Its first 100 bytes use the same offsets as
    /// C2C_Info_CPU2, so the two classes agree on that shared part.
    /// </summary>
    public class C2C_Info_CPU1 : StructWrapper
    {
        public const int SizeBits = 1440;
        
        public const int SizeBytes = 180;
        
        private readonly C2C_Init1to2 init1to2Struct;
        
        private readonly C2C_Init2to1 init2to1Struct;
        
        private readonly ArrayWrapper<uint> emptyArray;
        
        private readonly ArrayWrapper<uint> dbgArray;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public C2C_Init1to2 init1to2
        {
            get
            {
                return this.init1to2Struct ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_Init1to2 Util.c3.EmulInterface.C2C_Info_CPU1::init1to2()' is null.");
            }
        }
        public C2C_Init2to1 init2to1
        {
            get
            {
                return this.init2to1Struct ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_Init2to1 Util.c3.EmulInterface.C2C_Info_CPU1::init2to1()' is null.");
            }
        }
        public ArrayWrapper<uint> empty
        {
            get
            {
                return this.emptyArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.C2C_Info_CPU1::empty()' is null.");
            }
        }
        public ArrayWrapper<uint> dbg
        {
            get
            {
                return this.dbgArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.C2C_Info_CPU1::dbg()' is null.");
            }
        }
        public C2C_Info_CPU1(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            this.init1to2Struct = new C2C_Init1to2(underlying, bitIdx);
            // 768 bits are 96 bytes past the start; the next view begins at bit 800, which leaves
            // 32 bits for init2to1.
            this.init2to1Struct = new C2C_Init2to1(underlying, (768 + bitIdx));
            // Bit 800 is byte 100; 16 × 4 bytes run through byte 163.
            this.emptyArray = new ArrayWrapper<uint>((800 + bitIdx), underlying, new int[] {
                        16});
            // Bit 1312 is byte 164; 4 × 4 bytes end at byte 179, the last byte of the 180-byte
            // record.
            this.dbgArray = new ArrayWrapper<uint>((1312 + bitIdx), underlying, new int[] {
                        4});
        }
        public C2C_Info_CPU1() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 100-byte block holding only the two init structs, at bit 0 and bit 768, with the same
    /// offsets as the first 100 bytes of C2C_Info_CPU1.
    /// </summary>
    public class C2C_Info_CPU2 : StructWrapper
    {
        public const int SizeBits = 800;
        
        public const int SizeBytes = 100;
        
        private readonly C2C_Init1to2 init1to2Struct;
        
        private readonly C2C_Init2to1 init2to1Struct;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public C2C_Init1to2 init1to2
        {
            get
            {
                return this.init1to2Struct ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_Init1to2 Util.c3.EmulInterface.C2C_Info_CPU2::init1to2()' is null.");
            }
        }
        public C2C_Init2to1 init2to1
        {
            get
            {
                return this.init2to1Struct ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_Init2to1 Util.c3.EmulInterface.C2C_Info_CPU2::init2to1()' is null.");
            }
        }
        public C2C_Info_CPU2(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            this.init1to2Struct = new C2C_Init1to2(underlying, bitIdx);
            // Matches the 768 + bitIdx used in C2C_Info_CPU1; changing one class's offset without
            // the other makes them disagree on the shared layout.
            this.init2to1Struct = new C2C_Init2to1(underlying, (768 + bitIdx));
        }
        public C2C_Info_CPU2() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A 24-byte block of six UnionIntBlock elements, each of which can be read as bytes, 16-bit
    /// values or 32-bit values.
    /// </summary>
    public class C2C_SignalsFromCPU1 : StructWrapper
    {
        public const int SizeBits = 192;
        
        public const int SizeBytes = 24;
        
        private readonly CompoundArrayWrapper<UnionIntBlock> dArray;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public CompoundArrayWrapper<UnionIntBlock> d
        {
            get
            {
                return this.dArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.UnionIntBlock> Util.c3.EmulInterface.C2C_SignalsFromCPU1::d()' is null.");
            }
        }
        public C2C_SignalsFromCPU1(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // 32 matches UnionIntBlock.SizeBits and 6 × 32 = 192 = SizeBits, so the elements fill
            // the record end to end; element 2, for example, starts at bit 64, byte 8.
            this.dArray = new CompoundArrayWrapper<UnionIntBlock>(bitIdx, 32, underlying, new int[] {
                        6});
        }
        public C2C_SignalsFromCPU1() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// Same 24-byte, six-element layout as C2C_SignalsFromCPU1; the two are separate types with
    /// identical offsets.
    /// </summary>
    public class C2C_SignalsFromCPU2 : StructWrapper
    {
        public const int SizeBits = 192;
        
        public const int SizeBytes = 24;
        
        private readonly CompoundArrayWrapper<UnionIntBlock> dArray;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public CompoundArrayWrapper<UnionIntBlock> d
        {
            get
            {
                return this.dArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.UnionIntBlock> Util.c3.EmulInterface.C2C_SignalsFromCPU2::d()' is null.");
            }
        }
        public C2C_SignalsFromCPU2(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // Same element size and count as in C2C_SignalsFromCPU1; the two must be changed
            // together to keep matching layouts.
            this.dArray = new CompoundArrayWrapper<UnionIntBlock>(bitIdx, 32, underlying, new int[] {
                        6});
        }
        public C2C_SignalsFromCPU2() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// A packed 32-byte packet with no alignment padding. A header view takes bytes 0 and 1, a
    /// 4-byte pad bytes 2 to 5, and single-byte fields bytes 6 to 10. 16-bit fields sit at odd
    /// offsets 11 and 13, and a 5-byte payload at 15 to 19. Calculated and received checksums
    /// (shash and crc) follow, with a pad byte and a status byte between them.
    /// </summary>
    public class C2C_SmallPktInTheEnd : StructWrapper
    {
        public const int SizeBits = 256;
        
        public const int SizeBytes = 32;
        
        /// <summary>
        /// Placed at the packet start; pad begins at bit 16, which leaves the header the first two
        /// bytes.
        /// </summary>
        private readonly C2C_PktCommonInEnd headerStruct;
        
        private readonly ArrayWrapper<byte> padArray;
        
        private readonly ArrayWrapper<byte> radioSmallPacketPayloadArray;
        
        private readonly ArrayWrapper<byte> calcedCrcArray;
        
        private readonly ArrayWrapper<byte> crcArray;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public C2C_PktCommonInEnd header
        {
            get
            {
                return this.headerStruct ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_PktCommonInEnd Util.c3.EmulInterface.C2C_SmallPktInTheEnd::header()' is null.");
            }
        }
        public ArrayWrapper<byte> pad
        {
            get
            {
                return this.padArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.C2C_SmallPktInTheEnd::pad()' is null.");
            }
        }
        public byte status1
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 6)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 6)] = value;
            }
        }
        public byte pkt_length
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 7)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 7)] = value;
            }
        }
        public byte flags
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 8)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 8)] = value;
            }
        }
        public byte node_idx_rpt_info
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 9)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 9)] = value;
            }
        }
        public byte radio_frame
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 10)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 10)] = value;
            }
        }
        public ushort memories
        {
            get
            {
                // Starts at odd byte 11 and spans bytes 11 and 12; because the record is packed,
                // its ushort fields are not 2-byte aligned.
                return this.Underlying.Get<ushort>((this.BytePtr + 11));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 11), value);
            }
        }
        public ushort unsafe_or_rpt_data
        {
            get
            {
                // Bytes 13 and 14, directly before the payload at byte 15.
                return this.Underlying.Get<ushort>((this.BytePtr + 13));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 13), value);
            }
        }
        public ArrayWrapper<byte> RadioSmallPacketPayload
        {
            get
            {
                return this.radioSmallPacketPayloadArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.C2C_SmallPktInTheEnd::RadioSmallPacketPayload()' is null.");
            }
        }
        public ushort calced_shash
        {
            get
            {
                // Bytes 20 and 21, directly after the 5-byte payload (15 + 5 = 20).
                return this.Underlying.Get<ushort>((this.BytePtr + 20));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 20), value);
            }
        }
        public ArrayWrapper<byte> calced_crc
        {
            get
            {
                return this.calcedCrcArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.C2C_SmallPktInTheEnd::calced_crc()' is null.");
            }
        }
        public byte pad2
        {
            get
            {
                // Byte 25 sits between calced_crc (bytes 22 to 24) and status2.
                return this.Underlying.Span[(this.BytePtr + 25)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 25)] = value;
            }
        }
        public byte status2
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 26)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 26)] = value;
            }
        }
        public ushort shash
        {
            get
            {
                // Bytes 27 and 28, followed by the 3-byte crc at bytes 29 to 31, which ends the
                // record.
                return this.Underlying.Get<ushort>((this.BytePtr + 27));
            }
            set
            {
                this.Underlying.Set<ushort>((this.BytePtr + 27), value);
            }
        }
        public ArrayWrapper<byte> crc
        {
            get
            {
                return this.crcArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.C2C_SmallPktInTheEnd::crc()' is null.");
            }
        }
        public C2C_SmallPktInTheEnd(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            this.headerStruct = new C2C_PktCommonInEnd(underlying, bitIdx);
            // The bit offsets in this constructor convert to bytes by dividing by 8: 16 is byte 2,
            // 120 is byte 15, 176 is byte 22 and 232 is byte 29.
            this.padArray = new ArrayWrapper<byte>((16 + bitIdx), underlying, new int[] {
                        4});
            this.radioSmallPacketPayloadArray = new ArrayWrapper<byte>((120 + bitIdx), underlying, new int[] {
                        5});
            this.calcedCrcArray = new ArrayWrapper<byte>((176 + bitIdx), underlying, new int[] {
                        3});
            // Three bytes from byte 29 end at byte 31, the last byte of SizeBytes.
            this.crcArray = new ArrayWrapper<byte>((232 + bitIdx), underlying, new int[] {
                        3});
        }
        public C2C_SmallPktInTheEnd() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
    
    /// <summary>
    /// An 8-byte timing record that reuses the header view at bytes 0 and 1, then a 32-bit counter
    /// at bytes 2 to 5 and two single-byte fields at bytes 6 and 7.
    /// </summary>
    public class C2C_TimerInfo : StructWrapper
    {
        public const int SizeBits = 64;
        
        public const int SizeBytes = 8;
        
        private readonly C2C_PktCommonInEnd headerStruct;
        
        protected override int SizeBytesLocal
        {
            get
            {
                return SizeBytes;
            }
        }
        public C2C_PktCommonInEnd header
        {
            get
            {
                return this.headerStruct ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_PktCommonInEnd Util.c3.EmulInterface.C2C_TimerInfo::header()' is null.");
            }
        }
        public uint upper_frame_counter
        {
            get
            {
                // Starts at byte 2, directly after the header, so this uint is not 4-byte aligned
                // within the record.
                return this.Underlying.Get<uint>((this.BytePtr + 2));
            }
            set
            {
                this.Underlying.Set<uint>((this.BytePtr + 2), value);
            }
        }
        public byte radio_frame
        {
            get
            {
                // Byte 6; ms_in_radio_frame_1kHz follows at byte 7, the last byte of the record.
                return this.Underlying.Span[(this.BytePtr + 6)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 6)] = value;
            }
        }
        public byte ms_in_radio_frame_1kHz
        {
            get
            {
                return this.Underlying.Span[(this.BytePtr + 7)];
            }
            set
            {
                this.Underlying.Span[(this.BytePtr + 7)] = value;
            }
        }
        public C2C_TimerInfo(Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx)
        {
            // The header shares the record's start bit; upper_frame_counter at byte 2 relies on
            // the header using only the first two bytes.
            this.headerStruct = new C2C_PktCommonInEnd(underlying, bitIdx);
        }
        public C2C_TimerInfo() : 
                this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
