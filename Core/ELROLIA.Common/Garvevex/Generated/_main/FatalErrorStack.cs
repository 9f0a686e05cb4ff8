/*
 * Presents a 12984-byte block as three consecutive memory-map views: a CPU1 firmware map followed
 * by CPU1 and CPU2 logic maps. Each child wrapper is built over the same Memory<byte> at its own
 * bit offset, so reads and writes go straight to the shared bytes. PrettyPrint renders the
 * children in layout order as indented text.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common;

namespace ELROLIA.Common.Garvevex.Generated._main
{
    public class FatalErrorStack : StructWrapper
    {
        public const int SizeBits = 103872;
        public const int SizeBytes = 12984;

        protected override int SizeBytesLocal => SizeBytes;

        public MemoryMapCPU1 cpu1_firmware_memmap { get; }
        public ConfigMemMapCPU1 cpu1_logic_memmap { get; }
        public ConfigMemMapCPU2 cpu2_logic_memmap { get; }


        public FatalErrorStack(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            cpu1_firmware_memmap = new MemoryMapCPU1(underlying, bitIdx + 0);
            // cpu1_logic_memmap starts at bit 77888, which is exactly MemoryMapCPU1.SizeBits, so
            // it begins right where the firmware map ends. The CPU2 map at bit 94880 leaves 8992
            // bits (1124 bytes) before SizeBits 103872.
            cpu1_logic_memmap = new ConfigMemMapCPU1(underlying, bitIdx + 77888);
            cpu2_logic_memmap = new ConfigMemMapCPU2(underlying, bitIdx + 94880);
        }
        public FatalErrorStack(byte[] data) : this(new Memory<byte>(data), 0) { }
        public FatalErrorStack() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{pad}cpu1_firmware_memmap: # MemoryMapCPU1");
            sb.AppendLine($"{cpu1_firmware_memmap.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}cpu1_logic_memmap: # ConfigMemMapCPU1");
            sb.AppendLine($"{cpu1_logic_memmap.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}cpu2_logic_memmap: # ConfigMemMapCPU2");
            sb.AppendLine($"{cpu2_logic_memmap.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
