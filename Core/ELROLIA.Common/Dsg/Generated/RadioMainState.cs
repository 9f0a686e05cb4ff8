/*
 * Maps an 8-byte state record on a shared buffer to a signed 16-bit transmit power at offset 0, a
 * signed 16-bit _pad at offset 2 and an unsigned 32-bit counter at offset 4. Reads and writes go
 * to the buffer on every access, and PrettyPrint lists all three fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated
{
    namespace _main
    {
        public class RadioMainState : StructWrapper
        {
            public const int SizeBits = 64;
            public const int SizeBytes = 8;
        
            protected override int SizeBytesLocal => 8;
        
            public short current_tx_power
            {
                // Signed, so negative values are kept; Get<short> and Set<short> handle the two
                // bytes at offsets 0 and 1.
                get { return Underlying.Get<short>(BytePtr + 0); }
                set { Underlying.Set<short>(BytePtr + 0, value); }
            }
        
            public short _pad
            {
                get { return Underlying.Get<short>(BytePtr + 2); }
                set { Underlying.Set<short>(BytePtr + 2, value); }
            }
        
            public uint time_left_to_scan_again
            {
                get { return Underlying.Get<uint>(BytePtr + 4); }
                set { Underlying.Set<uint>(BytePtr + 4, value); }
            }
        
            public RadioMainState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            public RadioMainState(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            public RadioMainState () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // X4 on a short prints its two's-complement bits, so -1 appears as 0xFFFF in hex
                // mode but as -1 otherwise.
                builder.AppendFormat((prefix + "current_tx_power:").PadRight(40) + "{0,-30} # i16\n", hex ? $"0x{current_tx_power:X4}" : current_tx_power);
                builder.AppendFormat((prefix + "_pad:").PadRight(40) + "{0,-30} # i16\n", hex ? $"0x{_pad:X4}" : _pad);
                // The u32 uses eight digits, e.g. 60000 prints as 0x0000EA60.
                builder.AppendFormat((prefix + "time_left_to_scan_again:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{time_left_to_scan_again:X8}" : time_left_to_scan_again);
                return builder.ToString().Trim('\n');
            }
        }
    }
}
