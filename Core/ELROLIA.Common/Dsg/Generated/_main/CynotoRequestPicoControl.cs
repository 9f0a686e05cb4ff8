/*
 * Lays out the PicoControl command, id 12292, whose request and answer share one 59-byte body. The
 * body holds the header, a 16-bit relays word, a led_mode byte, a byte the request calls dry and
 * the answer calls pad0, then led_r, led_g and led_b, 32 nodes_infos entries and four reserved
 * words. Both packet classes build a new body and write its size and the id into the header.
 * Scalar fields are accessed at byte offsets from BytePtr, while the two arrays are placed by bit
 * position over the same buffer. PrettyPrint dumps the fields in layout order, with nested
 * sections indented.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

// ReSharper disable All

#pragma warning disable CS1591
#pragma warning disable CS8625

namespace ELROLIA.Common.Dsg.Generated._main
{
	public class CynotoRequestPicoControl : CynotoReqBase
	{
		public const string NAME = "PicoControl";
		public const ushort ID = 12292;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoRequestPicoControl_Data Data { get; set; } = new();

		public CynotoRequestPicoControl()
		{
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoAnswerPicoControl : CynotoAnsBase
	{
		public const string NAME = "PicoControl";
		public const ushort ID = 12292;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoAnswerPicoControl_Data Data { get; set; } = new();

		public CynotoAnswerPicoControl()
		{
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoRequestPicoControl_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 472;
		public const int SizeBytes = 59;
	    protected override int SizeBytesLocal => SizeBytes;

		public CynotoHeader header { get; } = new(underlying, bitIdx);
		public ushort relays { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
		/// <summary>
		/// led_mode is stored as one byte and cast to PICO_LED_MODE without any check, so a byte
		/// that matches no named member still reads back as that raw value.
		/// </summary>
		public PICO_LED_MODE led_mode { get => (PICO_LED_MODE)Underlying.Get<byte>(BytePtr + 6); set => Underlying.Set(BytePtr + 6, (byte)value); }
		public byte dry { get => Underlying.Span[BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value;}
		public byte led_r { get => Underlying.Span[BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value;}
		public byte led_g { get => Underlying.Span[BytePtr + 9]; set => Underlying.Span[BytePtr + 9] = value;}
		public byte led_b { get => Underlying.Span[BytePtr + 10]; set => Underlying.Span[BytePtr + 10] = value;}
		/// <summary>
		/// nodes_infos starts at bit 88 (byte 11, just after led_b) and general_reserved at bit 344
		/// (byte 43). That leaves 256 bits for the 32 node entries, one byte each, and the four
		/// reserved uints fill bytes 43 to 58, ending at SizeBytes 59.
		/// </summary>
		public ArrayWrapper<TEST_NODE_INFO> nodes_infos { get; } = new(88 + bitIdx, underlying, new int[] { 32 });
		public ArrayWrapper<uint> general_reserved { get; } = new(344 + bitIdx, underlying, new int[] { 4 });
	
	    public CynotoRequestPicoControl_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    /// <summary>
	    /// The parameterless form allocates a zeroed 59-byte array. The byte[] form wraps the
	    /// caller's array from offset 0 without copying it, so later writes through this object
	    /// change that array.
	    /// </summary>
	    public CynotoRequestPicoControl_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeader");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendFormat((ind + "relays:").PadRight(40)   + "{0,-30} # u16\n", hex ? $"0x{relays:X4}" : $"{relays}");
			// In hex mode the enum is cast back to byte to give two digits; otherwise the enum's
			// ToString gives the member name, or the number when no member matches.
			strBuilder.AppendFormat((ind + "led_mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)led_mode:X2}" : $"{led_mode}");
			strBuilder.AppendFormat((ind + "dry:").PadRight(40)      + "{0,-30} # u8\n", hex ? $"0x{dry:X2}" : $"{dry}");
			strBuilder.AppendFormat((ind + "led_r:").PadRight(40)    + "{0,-30} # u8\n", hex ? $"0x{led_r:X2}" : $"{led_r}");
			strBuilder.AppendFormat((ind + "led_g:").PadRight(40)    + "{0,-30} # u8\n", hex ? $"0x{led_g:X2}" : $"{led_g}");
			strBuilder.AppendFormat((ind + "led_b:").PadRight(40)    + "{0,-30} # u8\n", hex ? $"0x{led_b:X2}" : $"{led_b}");
			strBuilder.AppendLine(        $"{ind}nodes_infos: # TEST_NODE_INFO");
			// Each array section gets a label line naming its element type, followed by the
			// wrapper's own dump at indent + 2.
			strBuilder.AppendLine(        $"{nodes_infos.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendLine(        $"{ind}general_reserved: # uint");
			strBuilder.AppendLine(        $"{general_reserved.PrettyPrint(indent + 2, hex)}");
			return strBuilder.ToString().Trim('\n');
	    }
	}
	
	public class CynotoAnswerPicoControl_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 472;
		public const int SizeBytes = 59;
	    protected override int SizeBytesLocal => SizeBytes;

		public CynotoHeader header { get; } = new(underlying, bitIdx);
		public ushort relays { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
		public PICO_LED_MODE led_mode { get => (PICO_LED_MODE)Underlying.Get<byte>(BytePtr + 6); set => Underlying.Set(BytePtr + 6, (byte)value); }
		/// <summary>
		/// The answer layout matches the request byte for byte; only byte 7 differs, and only in
		/// name: pad0 here, dry in the request.
		/// </summary>
		public byte pad0 { get => Underlying.Span[BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value;}
		public byte led_r { get => Underlying.Span[BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value;}
		public byte led_g { get => Underlying.Span[BytePtr + 9]; set => Underlying.Span[BytePtr + 9] = value;}
		public byte led_b { get => Underlying.Span[BytePtr + 10]; set => Underlying.Span[BytePtr + 10] = value;}
		/// <summary>
		/// Because these offsets repeat the request's, reading a request body's bytes through this
		/// class gives the same relays, LED and node values.
		/// </summary>
		public ArrayWrapper<TEST_NODE_INFO> nodes_infos { get; } = new(88 + bitIdx, underlying, new int[] { 32 });
		public ArrayWrapper<uint> general_reserved { get; } = new(344 + bitIdx, underlying, new int[] { 4 });
	
	    public CynotoAnswerPicoControl_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    public CynotoAnswerPicoControl_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeader");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendFormat((ind + "relays:").PadRight(40)   + "{0,-30} # u16\n", hex ? $"0x{relays:X4}" : $"{relays}");
			strBuilder.AppendFormat((ind + "led_mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)led_mode:X2}" : $"{led_mode}");
			strBuilder.AppendFormat((ind + "pad0:").PadRight(40)     + "{0,-30} # u8\n", hex ? $"0x{pad0:X2}" : $"{pad0}");
			strBuilder.AppendFormat((ind + "led_r:").PadRight(40)    + "{0,-30} # u8\n", hex ? $"0x{led_r:X2}" : $"{led_r}");
			strBuilder.AppendFormat((ind + "led_g:").PadRight(40)    + "{0,-30} # u8\n", hex ? $"0x{led_g:X2}" : $"{led_g}");
			strBuilder.AppendFormat((ind + "led_b:").PadRight(40)    + "{0,-30} # u8\n", hex ? $"0x{led_b:X2}" : $"{led_b}");
			strBuilder.AppendLine(        $"{ind}nodes_infos: # TEST_NODE_INFO");
			strBuilder.AppendLine(        $"{nodes_infos.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendLine(        $"{ind}general_reserved: # uint");
			strBuilder.AppendLine(        $"{general_reserved.PrettyPrint(indent + 2, hex)}");
			// Trim('\n') removes only newline characters at the two ends; the padding spaces
			// inside each line stay.
			return strBuilder.ToString().Trim('\n');
	    }
	}
}
