/*
 * Wraps an 8-byte answer payload that holds only an extended answer header, read and written in
 * place over a byte buffer. The constructor builds the header view over the same memory and start
 * bit as the wrapper, so a header write changes the payload bytes directly. PrettyPrint renders
 * the payload as indented text by handing the header's own printout an extra two spaces of indent.
 */
using System.Text;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_GetQLogMsgs";
/// </summary>
public class CynotoAnswerSSP_GetQLogMsgs_Data : StructWrapper
{
  #region Statically Computable Elements

  /// <summary>
  /// 64 bits
  /// </summary>
  public new const int SizeBits = (1 * 64) + 0; // 64
#pragma warning disable CS0109
  /// <summary>
  /// Integer division of 64 bits by 8 gives exactly 8 bytes, with nothing to round.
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

    public CynotoHeaderAnsExtended header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_GetQLogMsgs_Data::header()' is null.");

    #endregion

    public CynotoAnswerSSP_GetQLogMsgs_Data(Memory<byte> underlying, int bitIdx)
        : base (underlying, bitIdx)
    {
      // The header receives the same Memory and bitIdx as this wrapper, so both views address the
      // same bytes.
      _header = new CynotoHeaderAnsExtended (underlying, bitIdx);
    }
    /// <summary>
    /// A new byte array is zero-filled, so a default instance starts as 8 zero bytes at bit 0.
    /// </summary>
    public CynotoAnswerSSP_GetQLogMsgs_Data() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      string prefix = new string(' ', indent);
      var sb = new StringBuilder();

      sb.AppendLine($"{prefix}header: # CynotoHeaderAnsExtended");
      sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

      // Trim('\n') strips '\n' characters from both ends of the built text.
      return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_GetQLogMsgs_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
