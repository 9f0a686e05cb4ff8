using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;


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
	    // Any byte value is accepted by the cast, including values that have no named member.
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
        
        // Hex prints the raw byte. Otherwise the member name, or the number for a value with no
        // named member.
        sb.AppendFormat((ws + "type:").PadRight(40) + "{0,-30} # u8\n",
	        hex ? $"0x{(byte)type:X2}" : type);

        return sb.ToString().Trim('\n');
    }
}
