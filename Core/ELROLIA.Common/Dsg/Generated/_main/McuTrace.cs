/*
 * Maps a 64-byte trace record onto a shared buffer. A TimeTrace sits at the start, scalar fields
 * run from byte 2 to byte 15, ScbRegisters starts at byte 16 and a CortexM3ExceptionStackFrame at
 * byte 32. The nested wrappers are created once in the constructor over the same memory.
 * PrettyPrint emits the fields in that order and recurses into each nested block.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class McuTrace : StructWrapper
    {
        public const int SizeBits = 512;
        public const int SizeBytes = 64;
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// ad is built at the record's own bit index, so it starts at byte 0; the first scalar
        /// after it, exceptionHandler, is at byte 2.
        /// </summary>
        public TimeTrace ad { get; }
        public short exceptionHandler { get => Underlying.Get<short>(BytePtr + 2); set => Underlying.Set<short>(BytePtr + 2, value); }
        public byte lastTaskScheduledIn { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
        public byte restartCnt { get => Underlying.Span[BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
        /// <summary>
        /// No accessor covers bytes 6 and 7, so dbgWord begins at byte 8.
        /// </summary>
        public uint dbgWord { get => Underlying.Get<uint>(BytePtr + 8); set => Underlying.Set<uint>(BytePtr + 8, value); }
        public MCU_ERROR_TRACE errorDetectorCode { get => (MCU_ERROR_TRACE)Underlying.Get<uint>(BytePtr + 12); set => Underlying.Set<uint>(BytePtr + 12, (uint)value); }

        public ScbRegisters scbRegs { get; }
        public CortexM3ExceptionStackFrame stackFrame { get; }
        /// <summary>
        /// Bit offsets 128 and 256 are bytes 16 and 32. The stack frame gets the remaining 256 bits
        /// up to SizeBits = 512.
        /// </summary>
        public McuTrace(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { ad = new TimeTrace(underlying, bitIdx); scbRegs = new ScbRegisters(underlying, 128 + bitIdx); stackFrame = new CortexM3ExceptionStackFrame(underlying, 256 + bitIdx); }
        public McuTrace(byte[] data) : this(new System.Memory<byte>(data), 0) { }
        public McuTrace() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            sb.AppendLine($"{i}ad: # TimeTrace");
            sb.AppendLine($"{ad.PrettyPrint(indent + 2, hex)}");
            // In hex mode a negative exceptionHandler prints as its 16-bit two's-complement
            // pattern; for example, -2 gives 0xFFFE.
            sb.AppendFormat((i + "exceptionHandler:").PadRight(40) + "{0,-30} # i16\n", hex ? $"0x{exceptionHandler:X4}" : exceptionHandler);
            sb.AppendFormat((i + "lastTaskScheduledIn:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{lastTaskScheduledIn:X2}" : lastTaskScheduledIn);
            sb.AppendFormat((i + "restartCnt:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{restartCnt:X2}" : restartCnt);
            sb.AppendFormat((i + "dbgWord:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{dbgWord:X8}" : dbgWord);
            sb.AppendFormat((i + "errorDetectorCode:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)errorDetectorCode:X8}" : errorDetectorCode);
            sb.AppendLine($"{i}scbRegs: # ScbRegisters");
            sb.AppendLine($"{scbRegs.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{i}stackFrame: # CortexM3ExceptionStackFrame");
            sb.AppendLine($"{stackFrame.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
