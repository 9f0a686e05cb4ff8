/*
 * Maps a 10-byte request payload over a byte buffer: a plain CynotoHeader, then also_set_next_boot
 * at byte 4, filter_level at byte 5 and category_mask at bytes 6 to 9, with every offset relative
 * to BytePtr. The header is constructed on the same Memory and bitIdx, so every field reads and
 * writes one shared set of bytes. PrettyPrint lists the header block and then one aligned line for
 * each field, in decimal or hex.
 */
using System.Text;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_SetLoggingFilter";
/// </summary>
public class CynotoRequestSSP_SetLoggingFilter_Data : StructWrapper
{
  #region Statically Computable Elements

  /// <summary>
  /// (1 * 32) + 8 + 8 + (1 * 32) = 80 bits
  /// </summary>
  public new const int SizeBits = (1 * 32) + 8 + 8 + (1 * 32); // 80
#pragma warning disable CS0109
  /// <summary>
  /// (SizeBits + 7) / 8 rounds up to whole bytes. Here (80 + 7) / 8 = 10 in integer division, the
  /// same result as 80 / 8, because 80 bits is already a whole number of bytes.
  /// </summary>
  public new const int SizeBytes = (SizeBits + 7) / 8; // 10
#pragma warning restore CS0109

  #endregion
    #region Underlying Field Manipulation

    protected override int SizeBytesLocal => SizeBytes;

    #endregion
    #region Fields

    private readonly CynotoHeader _header; /// <see cref="header"/>

    #endregion
    #region Properties

    /// <summary>
    /// The header occupies the bytes before offset 4, where the first u8 field begins.
    /// </summary>
    public CynotoHeader header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_SetLoggingFilter_Data::header()' is null.");

    /// <summary>
    /// u8
    /// </summary>
    public byte also_set_next_boot { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
    /// <summary>
    /// u8
    /// </summary>
    public byte filter_level { get => Underlying.Span[BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
    /// <summary>
    /// u32
    /// </summary>
    public uint category_mask { get => Underlying.Get<uint>(BytePtr + 6); set => Underlying.Set(BytePtr + 6, value); }

    #endregion

    public CynotoRequestSSP_SetLoggingFilter_Data(Memory<byte> underlying, int bitIdx)
        : base (underlying, bitIdx)
    {
      // Sharing Memory and bitIdx places the header at the start of the payload bytes.
      _header = new CynotoHeader (underlying, bitIdx);
    }
    /// <summary>
    /// A zero-filled 10-byte buffer, so all three filter fields start at 0.
    /// </summary>
    public CynotoRequestSSP_SetLoggingFilter_Data() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      string prefix = new string(' ', indent);
      var sb = new StringBuilder();

      sb.AppendLine($"{prefix}header: # CynotoHeader");
      sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
      // The label is padded to 40 columns and the value is left-aligned in 30. With hex set, X2
      // prints a value of 1 as 0x01.
      sb.AppendFormat((prefix + "also_set_next_boot:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{also_set_next_boot:X2}" : also_set_next_boot);
      sb.AppendFormat((prefix + "filter_level:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{filter_level:X2}" : filter_level);
      // X8 prints all eight hex digits, so a category_mask of 255 prints as 0x000000FF.
      sb.AppendFormat((prefix + "category_mask:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{category_mask:X8}" : category_mask);

      return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_SetLoggingFilter_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
