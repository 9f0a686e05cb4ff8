/*
 * Maps a 7-byte request payload over a byte buffer: a plain CynotoHeader followed by max_length at
 * byte 4 and from_where at byte 6, with both offsets taken relative to BytePtr. The header is
 * built on the same Memory and start bit, so all fields share one buffer. PrettyPrint prints the
 * header block and then one aligned line for each field, in decimal or hex.
 */
using System.Text;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_ReadLogFromRAM";
/// </summary>
public class CynotoRequestSSP_ReadLogFromRAM_Data : StructWrapper
{
  #region Statically Computable Elements

  /// <summary>
  /// (3 * 16) + 8 = 56 bits
  /// </summary>
  public new const int SizeBits = (3 * 16) + 8; // 56
#pragma warning disable CS0109
  /// <summary>
  /// (3 * 16) + 8 = 56 bits, and 56 / 8 = 7 bytes. That covers bytes 0 to 3 before the fields, the
  /// u16 max_length at bytes 4 to 5, and the u8 from_where at byte 6.
  /// </summary>
  public new const int SizeBytes = SizeBits / 8; // 7
#pragma warning restore CS0109

  #endregion
    #region Underlying Field Manipulation

    protected override int SizeBytesLocal => SizeBytes;

    #endregion
    #region Fields

    private readonly CynotoHeader _header; /// <see cref="header"/>

    #endregion
    #region Properties

    public CynotoHeader header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_ReadLogFromRAM_Data::header()' is null.");

    /// <summary>
    /// u16
    /// </summary>
    public ushort max_length { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
    /// <summary>
    /// u8
    /// </summary>
    public byte from_where { get => Underlying.Span[BytePtr + 6]; set => Underlying.Span[BytePtr + 6] = value; }

    #endregion

    public CynotoRequestSSP_ReadLogFromRAM_Data(Memory<byte> underlying, int bitIdx)
        : base (underlying, bitIdx)
    {
      // The header view shares the buffer and start bit, so its bytes come before offset 4, where
      // max_length begins.
      _header = new CynotoHeader (underlying, bitIdx);
    }
    /// <summary>
    /// A zero-filled 7-byte buffer, so max_length and from_where both start at 0.
    /// </summary>
    public CynotoRequestSSP_ReadLogFromRAM_Data() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      string prefix = new string(' ', indent);
      var sb = new StringBuilder();

      sb.AppendLine($"{prefix}header: # CynotoHeader");
      sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
      // The label is padded to column 40 and the value is left-aligned in 30 characters. With hex
      // set, X4 prints four digits, so a max_length of 300 prints as 0x012C.
      sb.AppendFormat((prefix + "max_length:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{max_length:X4}" : max_length);
      // X2 prints two hex digits, so a from_where of 5 prints as 0x05.
      sb.AppendFormat((prefix + "from_where:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{from_where:X2}" : from_where);

      // Trim('\n') drops the '\n' that ends the last AppendFormat line.
      return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_ReadLogFromRAM_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
