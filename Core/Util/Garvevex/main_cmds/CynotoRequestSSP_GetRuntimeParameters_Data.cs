/*
 * Maps a 4-byte request payload containing only a plain CynotoHeader, read and written in place
 * over a byte buffer. The header view is built on the same Memory and bitIdx as this wrapper, so
 * header field writes change the payload bytes directly. PrettyPrint outputs a header label
 * followed by the header's own printout, indented two more spaces and using the same hex flag.
 */
using System.Text;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_GetRuntimeParameters";
/// </summary>
public class CynotoRequestSSP_GetRuntimeParameters_Data : StructWrapper
{
  #region Statically Computable Elements

  /// <summary>
  /// 32 bits
  /// </summary>
  public new const int SizeBits = (1 * 32) + 0; // 32
#pragma warning disable CS0109
  /// <summary>
  /// 32 bits / 8 = 4 bytes, which is exactly one plain header.
  /// </summary>
  public new const int SizeBytes = SizeBits / 8; // 4
#pragma warning restore CS0109

  #endregion
    #region Underlying Field Manipulation

    protected override int SizeBytesLocal => SizeBytes;

    #endregion
    #region Fields

    private readonly CynotoHeader _header; /// <see cref="header"/>

    #endregion
    #region Properties

    public CynotoHeader header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_GetRuntimeParameters_Data::header()' is null.");

    #endregion

    public CynotoRequestSSP_GetRuntimeParameters_Data(Memory<byte> underlying, int bitIdx)
        : base (underlying, bitIdx)
    {
      // The header uses the same Memory and start bit, so it occupies the wrapper's whole 4 bytes.
      _header = new CynotoHeader (underlying, bitIdx);
    }
    /// <summary>
    /// Allocates a zero-filled 4-byte buffer and starts at bit 0.
    /// </summary>
    public CynotoRequestSSP_GetRuntimeParameters_Data() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      string prefix = new string(' ', indent);
      var sb = new StringBuilder();

      sb.AppendLine($"{prefix}header: # CynotoHeader");
      sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

      // Trim('\n') removes the trailing '\n' left by the last AppendLine, along with any leading
      // ones.
      return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_GetRuntimeParameters_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
