/*
 * Overlays an 8-byte record on a shared buffer with an op-mode enum byte at offset 0, a
 * handledRadioPacket byte at offset 1 and a 32-bit ftckFramePeriod at offset 4; bytes 2 and 3 have
 * no accessor. Properties read and write the buffer at BytePtr plus their offset on each access,
 * and PrettyPrint lists the three fields.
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
        public class RadioMainStateOld : StructWrapper
        {
            public const int SizeBits = 64;
            public const int SizeBytes = 8;
        
            protected override int SizeBytesLocal => 8;
        
            public RADIO_MAIN_OP_MODE opMode
            {
                // The cast accepts any byte value, including ones with no named member.
                get { return (RADIO_MAIN_OP_MODE)Underlying.Get<byte>(BytePtr + 0); }
                set { Underlying.Set<byte>(BytePtr + 0, (byte)value); }
            }
        
            public byte handledRadioPacket
            {
                get { return (byte)Underlying.Span[BytePtr + 1]; }
                set { Underlying.Span[BytePtr + 1] = (byte)value; }
            }
        
            public uint ftckFramePeriod
            {
                // Starts at byte 4, skipping bytes 2 and 3, and runs to the end of the 8 bytes.
                get { return Underlying.Get<uint>(BytePtr + 4); }
                set { Underlying.Set<uint>(BytePtr + 4, value); }
            }
        
            public RadioMainStateOld(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            public RadioMainStateOld(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            /// <summary>
            /// A zeroed buffer, so opMode starts as the enum's 0 value and the period as 0.
            /// </summary>
            public RadioMainStateOld () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // Cast to byte for hex so the output is the raw two-digit code.
                builder.AppendFormat((prefix + "opMode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)opMode:X2}" : opMode);
                builder.AppendFormat((prefix + "handledRadioPacket:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{handledRadioPacket:X2}" : handledRadioPacket);
                builder.AppendFormat((prefix + "ftckFramePeriod:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{ftckFramePeriod:X8}" : ftckFramePeriod);
                return builder.ToString().Trim('\n');
            }
        }
    }
}
