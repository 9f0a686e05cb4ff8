/*
 * Maps an 8-byte answer payload consisting only of an extended answer header, read and written in
 * place over a shared byte buffer. The constructor builds the header over the same Memory and
 * bitIdx, so there is one set of bytes behind both views. PrettyPrint emits the header's label and
 * then the header's own lines, indented two spaces deeper.
 */
using System.Text;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_ReadLogFromRAM";
/// </summary>
public class CynotoAnswerSSP_ReadLogFromRAM_Data : StructWrapper
{
  #region Statically Computable Elements

  /// <summary>
  /// 64 bits
  /// </summary>
  public new const int SizeBits = (1 * 64) + 0; // 64
#pragma warning disable CS0109
  /// <summary>
  /// 64 bits / 8 = 8 bytes.
  /// </summary>
  public new const int SizeBytes = SizeBits / 8; // 8
#pragma warning restore CS0109

  #endregion
    #region Underlying Field Manipulation

    protected override int SizeBytesLocal => SizeBytes;

    #endregion
    #region Fields

    private readonly CynotoHeaderAnsExtended _header; /// <see cref="header"/>

    #endregion
    #region Properties

    public CynotoHeaderAnsExtended header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_ReadLogFromRAM_Data::header()' is null.");

        #endregion

    public CynotoAnswerSSP_ReadLogFromRAM_Data(Memory<byte> underlying, int bitIdx)
        : base (underlying, bitIdx)
    {
      // The header view covers the same bytes as this wrapper because it shares the Memory and
      // start bit.
      _header = new CynotoHeaderAnsExtended (underlying, bitIdx);
    }
    /// <summary>
    /// The buffer is zero-filled, so every header field of a default instance reads as zero until
    /// it is set.
    /// </summary>
    public CynotoAnswerSSP_ReadLogFromRAM_Data() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      string prefix = new string(' ', indent);
      var sb = new StringBuilder();

      sb.AppendLine($"{prefix}header: # CynotoHeaderAnsExtended");
      sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

      // Trim('\n') removes '\n' characters at either end of the output, such as the one left by
      // the final AppendLine.
      return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_ReadLogFromRAM_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
