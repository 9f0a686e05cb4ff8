/*
 * Splits a 24-byte block into two ButtonState views over the same memory: capTouch at the start
 * and boardBtn at bit 96, which is byte 12. PrettyPrint prints each under its type name.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Struct wrapper for: StateOfButtons
    public class StateOfButtons : StructWrapper
    {
        /// <summary>
        /// 192 bits = 24 bytes, so each button gets a 12-byte slot.
        /// </summary>
        public const int SizeBits = 192;
        public const int SizeBytes = 24;

        protected override int SizeBytesLocal => SizeBytes;

        public ButtonState capTouch { get; }

        public ButtonState boardBtn { get; }

        public StateOfButtons(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            capTouch = new ButtonState(underlying, bitIdx);
            // 96 is added to bitIdx so the second view keeps its place when the block is embedded
            // elsewhere.
            boardBtn = new ButtonState(underlying, 96 + bitIdx);
        }

        public StateOfButtons(byte[] data) : this(new Memory<byte>(data), 0) { }
        public StateOfButtons() : this(new Memory<byte>(new byte[24]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            sb.AppendLine($"{pad}capTouch: # ButtonState");
            sb.AppendLine($"{capTouch.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}boardBtn: # ButtonState");
            sb.AppendLine($"{boardBtn.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
