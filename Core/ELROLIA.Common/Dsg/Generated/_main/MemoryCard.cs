/*
 * Maps an 8-byte record onto a shared buffer: a u32 at byte 0 and a one-byte state at byte 4 that
 * is exposed as MEM_CARD_STATE. Bytes 5 to 7 have no property. Both properties read and write the
 * buffer directly on each access. PrettyPrint shows id_code as a number and state as the enum in
 * decimal mode, or both as raw hex.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemoryCard : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal => SizeBytes;

        public uint id_code
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set(BytePtr + 0, value);
        }
        public MEM_CARD_STATE state
        {
            // The stored byte is cast without any check, so a byte that matches no named member
            // still comes back as a MEM_CARD_STATE value.
            get => (MEM_CARD_STATE)Underlying.Get<byte>(BytePtr + 4);
            // Only one byte is written, at offset 4, through the (byte) cast of the enum value.
            set => Underlying.Set(BytePtr + 4, (byte)value);
        }

        public MemoryCard(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public MemoryCard(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemoryCard() : this(new Memory<byte>(new byte[MemoryCard.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendFormat((padStr + "id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.id_code:X8}" : this.id_code);
            // The cast to byte makes hex mode show the raw stored byte as two digits. Decimal mode
            // prints the enum itself, which shows its member name, or the plain number for a value
            // with no name.
            sb.AppendFormat((padStr + "state:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.state:X2}" : this.state);
            return sb.ToString().Trim('\n');
        }
    }
}
