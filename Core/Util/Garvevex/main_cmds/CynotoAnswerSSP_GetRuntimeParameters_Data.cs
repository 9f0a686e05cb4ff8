/*
 * Maps an 8-byte answer payload whose only field is an extended answer header, working directly on
 * a caller-supplied or freshly allocated buffer. The header view is built over the same Memory and
 * start bit as this wrapper, so changes made through either are visible in the other. PrettyPrint
 * writes a labelled header line and then the header's own printout, indented two more spaces and
 * in the same hex mode.
 */
using System.Text;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_GetRuntimeParameters";
/// </summary>
public class CynotoAnswerSSP_GetRuntimeParameters_Data : StructWrapper
{
  #region Statically Computable Elements

  /// <summary>
  /// 64 bits
  /// </summary>
  public new const int SizeBits = (1 * 64) + 0; // 64
#pragma warning disable CS0109
  /// <summary>
  /// 64 / 8 = 8 bytes. This constant is also the length of the buffer that the parameterless
  /// constructor allocates.
  /// </summary>
  public new const int SizeBytes = SizeBits / 8; // 8
#pragma warning restore CS0109

  #endregion
    #region Underlying Field Manipulation

    /// <summary>
    /// Reports the 8-byte size to the StructWrapper base through this override.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;

    #endregion
    #region Fields

    /// <summary>
    /// The extended header type is larger than the plain 4-byte CynotoHeader. It spans this whole
    /// 8-byte buffer.
    /// </summary>
    private readonly CynotoHeaderAnsExtended _header; /// <see cref="header"/>

    #endregion
    #region Properties

    public CynotoHeaderAnsExtended header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_GetRuntimeParameters_Data::header()' is null.");

    #endregion

    public CynotoAnswerSSP_GetRuntimeParameters_Data(Memory<byte> underlying, int bitIdx)
        : base (underlying, bitIdx)
    {
      // Runs after the base constructor, so the header uses the same buffer and offset the base
      // was given.
      _header = new CynotoHeaderAnsExtended (underlying, bitIdx);
    }
    /// <summary>
    /// Allocates a zero-filled buffer of SizeBytes and starts at bit 0.
    /// </summary>
    public CynotoAnswerSSP_GetRuntimeParameters_Data() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      string prefix = new string(' ', indent);
      var sb = new StringBuilder();

      sb.AppendLine($"{prefix}header: # CynotoHeaderAnsExtended");
      // The header printout is indented two spaces deeper than its label line, so nested fields
      // appear under the label.
      sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

      return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_GetRuntimeParameters_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
