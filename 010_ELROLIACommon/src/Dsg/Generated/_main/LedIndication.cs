using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;


/// <summary>
/// Bit flags, one bit per color/mode. The combined members are ORs of single bits, e.g.
/// RED_GREEN_ON = RED_ON | GREEN_ON = 0b101.
/// </summary>
[Flags]
public enum LED_STATE : byte
{
	OFF = 0b0,
	RED_ON = 0b1,
	RED_BLINK = 0b10,
	GREEN_ON = 0b100,
	GREEN_BLINK = 0b1000,
	RED_GREEN_ON = 0b101,
	RED_GREEN_BLINK = 0b1010,
}

/// <summary>
/// One-byte LED state view.
/// </summary>
public class LedIndication : StructWrapper
{
    public const int SizeBits = 8;
    public const int SizeBytes = 1;
    protected override int SizeBytesLocal => 1;

	public LED_STATE type
	{
	    // Any byte value is accepted by the cast, including combinations that have no named
	    // member.
	    get => (LED_STATE)Underlying.Get<byte>(BytePtr);
	    set => Underlying.Set(BytePtr,(byte) value);
	}
	

    public LedIndication(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public LedIndication(byte[] data) :this(new Memory<byte>(data), 0) {}
    public LedIndication() :this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sb = new StringBuilder();

        string ws = new string(' ', indent);
        
        // Hex prints the raw byte. Otherwise Flags formatting prints member names, comma-joined
        // for combinations with no single named member.
        sb.AppendFormat((ws + "type:").PadRight(40) + "{0,-30} # u8\n",
	        hex ? $"0x{(byte)type:X2}" : type);

        return sb.ToString().Trim('\n');
    }
}
