/*
 * Defines the Probe2 exchange under id 1638. The request sends a 32-bit counter after the header.
 * The 20-byte answer returns main_cpu_nr, hw_type, protocol_product_specific_type, op_flags,
 * op_mode, padding and its own counter. Both packet classes create a body and, in their
 * constructors, write its size and the id into the header. The body classes map properties onto
 * fixed offsets of the buffer they wrap and can print an aligned field dump.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

// ReSharper disable All

#pragma warning disable CS1591
#pragma warning disable CS8625

namespace ELROLIA.Common.Dsg.Generated._main
{
	public class CynotoRequestProbe2 : CynotoReqBase
	{
		public const string NAME = "Probe2";
		public const ushort ID = 1638;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoRequestProbe2_Data Data { get; set; } = new();

		public CynotoRequestProbe2()
		{
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoAnswerProbe2 : CynotoAnsBase
	{
		public const string NAME = "Probe2";
		public const ushort ID = 1638;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoAnswerProbe2_Data Data { get; set; } = new();

		public CynotoAnswerProbe2()
		{
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoRequestProbe2_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
	    protected override int SizeBytesLocal => 8;

		public CynotoHeader header { get; } = new(underlying, bitIdx);
		/// <summary>
		/// counter follows the 4-byte header at offset 4, which makes the 8-byte request; the
		/// answer carries its counter at offset 16 instead.
		/// </summary>
		public uint counter { get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
	
	    public CynotoRequestProbe2_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    public CynotoRequestProbe2_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeader");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendFormat((ind + "counter:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{counter:X8}" : $"{counter}");
			return strBuilder.ToString().Trim('\n');
	    }
	}
	
	public class CynotoAnswerProbe2_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 160;
		public const int SizeBytes = 20;
	    protected override int SizeBytesLocal => SizeBytes;

		public CynotoHeader header { get; } = new(underlying, bitIdx);
		public byte main_cpu_nr { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value;}
		/// <summary>
		/// hw_type is one byte cast to CYNOTO_HW_TYPE, and op_flags is a 32-bit word cast to
		/// PROBE_OP_FLAGS2; both casts accept any stored value.
		/// </summary>
		public CYNOTO_HW_TYPE hw_type { get => (CYNOTO_HW_TYPE)Underlying.Get<byte>(BytePtr + 5); set => Underlying.Set(BytePtr + 5, (byte)value); }
		/// <summary>
		/// protocol_product_specific_type at offset 6 and op_flags at offset 8 fall on 2- and
		/// 4-byte boundaries relative to BytePtr.
		/// </summary>
		public ushort protocol_product_specific_type { get => Underlying.Get<ushort>(BytePtr + 6); set => Underlying.Set(BytePtr + 6, value); }
		public PROBE_OP_FLAGS2 op_flags { get => (PROBE_OP_FLAGS2)Underlying.Get<uint>(BytePtr + 8); set => Underlying.Set(BytePtr + 8, (uint)value); }
		public byte op_mode { get => Underlying.Span[BytePtr + 12]; set => Underlying.Span[BytePtr + 12] = value;}
		/// <summary>
		/// pad starts at bit 104, which is byte 13, right after op_mode. Its 3 bytes fill 13 to 15,
		/// so counter lands at offset 16 and the body ends at 20.
		/// </summary>
		public ArrayWrapper<byte> pad { get; } = new(104 + bitIdx, underlying, new int[] { 3 });
		public uint counter { get => Underlying.Get<uint>(BytePtr + 16); set => Underlying.Set(BytePtr + 16, value); }
	
	    public CynotoAnswerProbe2_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    /// <summary>
	    /// A new answer body is a zeroed 20-byte array, so every field reads 0 until it is set; the
	    /// packet constructor fills in only the header's length and cmd.
	    /// </summary>
	    public CynotoAnswerProbe2_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeader");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendFormat((ind + "main_cpu_nr:").PadRight(40)                + "{0,-30} # u8\n",  hex ? $"0x{main_cpu_nr:X2}" : $"{main_cpu_nr}");
			strBuilder.AppendFormat((ind + "hw_type:").PadRight(40)                    + "{0,-30} # u8\n",  hex ? $"0x{(byte)hw_type:X2}" : $"{hw_type}");
			strBuilder.AppendFormat((ind + "protocol_product_specific_type:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{protocol_product_specific_type:X4}" : $"{protocol_product_specific_type}");
			// Hex mode casts op_flags to uint to print eight digits; decimal mode uses the enum's
			// ToString instead of the number.
			strBuilder.AppendFormat((ind + "op_flags:").PadRight(40)                   + "{0,-30} # u32\n", hex ? $"0x{(uint)op_flags:X8}" : $"{op_flags}");
			strBuilder.AppendFormat((ind + "op_mode:").PadRight(40)                    + "{0,-30} # u8\n",  hex ? $"0x{op_mode:X2}" : $"{op_mode}");
			strBuilder.AppendLine(        $"{ind}pad: # byte");
			strBuilder.AppendLine(        $"{pad.PrettyPrint(indent + 2, hex)}");
			// Fields print in layout order, so the dump lists pad between op_mode and counter,
			// matching where the bytes lie.
			strBuilder.AppendFormat((ind + "counter:").PadRight(40)                    + "{0,-30} # u32\n", hex ? $"0x{counter:X8}" : $"{counter}");
			return strBuilder.ToString().Trim('\n');
	    }
	}
}
