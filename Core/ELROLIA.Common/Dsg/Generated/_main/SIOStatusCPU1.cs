/*
 * Reads and writes a 344-byte status record in place. Scalar properties go straight to fixed byte
 * offsets from BytePtr, while arrays and nested WatchPowerCPU1 records are separate wrappers the
 * constructor places at bit offsets from bitIdx, all on the same memory. Nothing is cached, so
 * each get reads the current bytes and each set writes them immediately. Some offsets leave gaps
 * that no accessor touches, such as bytes 9–11 after the one-byte relay status. PrettyPrint walks
 * every field in layout order, printing scalars as aligned columns and delegating nested parts
 * with two more spaces of indent.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Struct wrapper for: SIOStatusCPU1
    public class SIOStatusCPU1 : StructWrapper
    {
        /// <summary>
        /// 2752 bits / 8 = 344 bytes; the last field, fixVrefVolMv, ends at byte 340 + 4 = 344.
        /// </summary>
        public const int SizeBits = 2752;
        public const int SizeBytes = 344;

        protected override int SizeBytesLocal => SizeBytes;

        public uint cpu1PreFlags
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set(BytePtr, value);
        }

        public uint cpu2PreFlags
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }

        /// <summary>
        /// Stored as one byte at offset 8 and cast to the enum; a byte value with no named member
        /// still casts without error.
        /// </summary>
        public RELAYSTATUS cpu1RelayStatus
        {
            get => (RELAYSTATUS)Underlying.Get<byte>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, (byte)value);
        }

        /// <summary>
        /// Starts at offset 12, not 9, so bytes 9–11 are unused. PrettyPrint tags it fp1616, but
        /// the property returns the raw int without scaling.
        /// </summary>
        public int cpu1RelayPower
        {
            get => Underlying.Get<int>(BytePtr + 12);
            set => Underlying.Set(BytePtr + 12, value);
        }

        public int cpu2Vol
        {
            get => Underlying.Get<int>(BytePtr + 16);
            set => Underlying.Set(BytePtr + 16, value);
        }

        /// <summary>
        /// Two bytes at 20–21; bytes 22–23 are skipped before cpu1SIOPower at 24.
        /// </summary>
        public ushort cpu1SIOPowerAd
        {
            get => Underlying.Get<ushort>(BytePtr + 20);
            set => Underlying.Set(BytePtr + 20, value);
        }

        public int cpu1SIOPower
        {
            get => Underlying.Get<int>(BytePtr + 24);
            set => Underlying.Set(BytePtr + 24, value);
        }

        public uint cpu1SIOCurrent
        {
            get => Underlying.Get<uint>(BytePtr + 28);
            set => Underlying.Set(BytePtr + 28, value);
        }

        public uint cpu1SIOCurrentMa
        {
            get => Underlying.Get<uint>(BytePtr + 32);
            set => Underlying.Set(BytePtr + 32, value);
        }

        public uint cpu1SIORawCurrentMa
        {
            get => Underlying.Get<uint>(BytePtr + 36);
            set => Underlying.Set(BytePtr + 36, value);
        }

        /// <summary>
        /// Built in the constructor at bit 320, which is byte 40, right after cpu1SIORawCurrentMa
        /// (36–39); its 64 ushorts fill bytes 40–167.
        /// </summary>
        public ArrayWrapper<ushort> sioCurrentDbgBuffer { get; }

        /// <summary>
        /// Byte 168 is the first byte after the buffer's last element (40 + 64 × 2 = 168).
        /// </summary>
        public ushort sioCurrentDbgIndex
        {
            get => Underlying.Get<ushort>(BytePtr + 168);
            set => Underlying.Set(BytePtr + 168, value);
        }

        /// <summary>
        /// Starts at 172, leaving bytes 170–171 untouched.
        /// </summary>
        public uint maxSqrCurrent
        {
            get => Underlying.Get<uint>(BytePtr + 172);
            set => Underlying.Set(BytePtr + 172, value);
        }

        /// <summary>
        /// The four WatchPowerCPU1 parts start at bits 1408, 1472, 1536 and 1600, which are bytes
        /// 176, 184, 192 and 200, spaced 8 bytes apart.
        /// </summary>
        public WatchPowerCPU1 rly { get; }

        public WatchPowerCPU1 sioPwr { get; }

        public WatchPowerCPU1 cpu23V3 { get; }

        public WatchPowerCPU1 volIn { get; }

        /// <summary>
        /// Bit 1664 is byte 208. Its 14 ushorts take 28 bytes, so it ends at 235 and ioAdcMax_mV
        /// starts at 236 (bit 1888).
        /// </summary>
        public ArrayWrapper<ushort> ioAdcMin_mV { get; }

        public ArrayWrapper<ushort> ioAdcMax_mV { get; }

        /// <summary>
        /// Bit 2112 is byte 264. Its 30 ushorts take 60 bytes, ending at 323, so vrefVol follows at
        /// 324.
        /// </summary>
        public ArrayWrapper<ushort> ioRawAdcMinMaxTemp { get; }

        public int vrefVol
        {
            get => Underlying.Get<int>(BytePtr + 324);
            set => Underlying.Set(BytePtr + 324, value);
        }

        public int vrefVolMv
        {
            get => Underlying.Get<int>(BytePtr + 328);
            set => Underlying.Set(BytePtr + 328, value);
        }

        public uint vrefAd
        {
            get => Underlying.Get<uint>(BytePtr + 332);
            set => Underlying.Set(BytePtr + 332, value);
        }

        public int fixVrefVol
        {
            get => Underlying.Get<int>(BytePtr + 336);
            set => Underlying.Set(BytePtr + 336, value);
        }

        public int fixVrefVolMv
        {
            get => Underlying.Get<int>(BytePtr + 340);
            set => Underlying.Set(BytePtr + 340, value);
        }

        public SIOStatusCPU1(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Each child offset is bitIdx plus the field's bit position, so the whole record moves
            // together when embedded at a non-zero bitIdx. The array constructor takes the offset
            // first and the memory second, the reverse of the struct wrappers.
            sioCurrentDbgBuffer = new ArrayWrapper<ushort>(320 + bitIdx, underlying, new[] { 64 });
            rly = new WatchPowerCPU1(underlying, 1408 + bitIdx);
            sioPwr = new WatchPowerCPU1(underlying, 1472 + bitIdx);
            cpu23V3 = new WatchPowerCPU1(underlying, 1536 + bitIdx);
            volIn = new WatchPowerCPU1(underlying, 1600 + bitIdx);
            ioAdcMin_mV = new ArrayWrapper<ushort>(1664 + bitIdx, underlying, new[] { 14 });
            ioAdcMax_mV = new ArrayWrapper<ushort>(1888 + bitIdx, underlying, new[] { 14 });
            ioRawAdcMinMaxTemp = new ArrayWrapper<ushort>(2112 + bitIdx, underlying, new[] { 30 });
        }

        /// <summary>
        /// Wraps the caller's array without copying, starting at bit 0.
        /// </summary>
        public SIOStatusCPU1(byte[] data) : this(new Memory<byte>(data), 0) { }
        public SIOStatusCPU1() : this(new Memory<byte>(new byte[344]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            // Each scalar line pads the label to 40 characters, left-aligns the value in 30, then
            // adds its storage type tag. In hex mode, 32-bit values use eight digits, so 255
            // prints as 0x000000FF. The (object) cast gives both branches of the conditional a
            // common type.
            sb.AppendFormat((pad + "cpu1PreFlags:").PadRight(40) + "{0,-30} # u32\n",               hex ? $"0x{cpu1PreFlags:X8}" : (object)cpu1PreFlags);
            sb.AppendFormat((pad + "cpu2PreFlags:").PadRight(40) + "{0,-30} # u32\n",               hex ? $"0x{cpu2PreFlags:X8}" : (object)cpu2PreFlags);
            // The enum is cast to byte for hex output; otherwise the enum value itself is
            // formatted.
            sb.AppendFormat((pad + "cpu1RelayStatus:").PadRight(40) + "{0,-30} # u8\n",             hex ? $"0x{(byte)cpu1RelayStatus:X2}" : (object)cpu1RelayStatus);
            // For a signed int, X8 shows the two's-complement bits, so -1 prints as 0xFFFFFFFF.
            sb.AppendFormat((pad + "cpu1RelayPower:").PadRight(40) + "{0,-30} # fp1616\n",          hex ? $"0x{cpu1RelayPower:X8}" : (object)cpu1RelayPower);
            sb.AppendFormat((pad + "cpu2Vol:").PadRight(40) + "{0,-30} # fp1616\n",                 hex ? $"0x{cpu2Vol:X8}" : (object)cpu2Vol);
            sb.AppendFormat((pad + "cpu1SIOPowerAd:").PadRight(40) + "{0,-30} # u16\n",             hex ? $"0x{cpu1SIOPowerAd:X4}" : (object)cpu1SIOPowerAd);
            sb.AppendFormat((pad + "cpu1SIOPower:").PadRight(40) + "{0,-30} # fp0824\n",            hex ? $"0x{cpu1SIOPower:X8}" : (object)cpu1SIOPower);
            sb.AppendFormat((pad + "cpu1SIOCurrent:").PadRight(40) + "{0,-30} # u32\n",             hex ? $"0x{cpu1SIOCurrent:X8}" : (object)cpu1SIOCurrent);
            sb.AppendFormat((pad + "cpu1SIOCurrentMa:").PadRight(40) + "{0,-30} # u32\n",           hex ? $"0x{cpu1SIOCurrentMa:X8}" : (object)cpu1SIOCurrentMa);
            sb.AppendFormat((pad + "cpu1SIORawCurrentMa:").PadRight(40) + "{0,-30} # u32\n",        hex ? $"0x{cpu1SIORawCurrentMa:X8}" : (object)cpu1SIORawCurrentMa);
            // Arrays and nested records print a header line, then their own PrettyPrint text
            // indented two spaces further.
            sb.AppendLine($"{pad}sioCurrentDbgBuffer: # ushort");
            sb.AppendLine($"{sioCurrentDbgBuffer.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "sioCurrentDbgIndex:").PadRight(40) + "{0,-30} # u16\n",         hex ? $"0x{sioCurrentDbgIndex:X4}" : (object)sioCurrentDbgIndex);
            sb.AppendFormat((pad + "maxSqrCurrent:").PadRight(40) + "{0,-30} # u32\n",             hex ? $"0x{maxSqrCurrent:X8}" : (object)maxSqrCurrent);
            sb.AppendLine($"{pad}rly: # WatchPowerCPU1");
            sb.AppendLine($"{rly.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}sioPwr: # WatchPowerCPU1");
            sb.AppendLine($"{sioPwr.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}cpu23V3: # WatchPowerCPU1");
            sb.AppendLine($"{cpu23V3.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}volIn: # WatchPowerCPU1");
            sb.AppendLine($"{volIn.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ioAdcMin_mV: # ushort");
            sb.AppendLine($"{ioAdcMin_mV.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ioAdcMax_mV: # ushort");
            sb.AppendLine($"{ioAdcMax_mV.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ioRawAdcMinMaxTemp: # ushort");
            sb.AppendLine($"{ioRawAdcMinMaxTemp.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "vrefVol:").PadRight(40) + "{0,-30} # fp0824\n",                hex ? $"0x{vrefVol:X8}" : (object)vrefVol);
            sb.AppendFormat((pad + "vrefVolMv:").PadRight(40) + "{0,-30} # fp1616\n",              hex ? $"0x{vrefVolMv:X8}" : (object)vrefVolMv);
            sb.AppendFormat((pad + "vrefAd:").PadRight(40) + "{0,-30} # u32\n",                    hex ? $"0x{vrefAd:X8}" : (object)vrefAd);
            sb.AppendFormat((pad + "fixVrefVol:").PadRight(40) + "{0,-30} # fp0824\n",             hex ? $"0x{fixVrefVol:X8}" : (object)fixVrefVol);
            sb.AppendFormat((pad + "fixVrefVolMv:").PadRight(40) + "{0,-30} # fp1616\n",           hex ? $"0x{fixVrefVolMv:X8}" : (object)fixVrefVolMv);
            // Trimming '\n' keeps this block from ending in a newline when a parent nests it.
            return sb.ToString().Trim('\n');
        }
    }
}
