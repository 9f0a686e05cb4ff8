/*
 * Maps a 4-byte answer payload whose only field is a plain CynotoHeader, using a caller-supplied
 * buffer or a newly allocated one. The header is constructed over the same Memory and bitIdx as
 * the wrapper, so header assignments write straight into the payload bytes. PrettyPrint prints a
 * header label and then the header's own text, indented two more spaces.
 */
using System.Text;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_SetLoggingFilter";
/// </summary>
public class CynotoAnswerSSP_SetLoggingFilter_Data : StructWrapper
{
  #region Statically Computable Elements

  /// <summary>
  /// 1 * 32 = 32 bits
  /// </summary>
  public new const int SizeBits = (1 * 32) + 0; // 32
#pragma warning disable CS0109
  /// <summary>
  /// 32 bits / 8 = 4 bytes, which is half the size of the 8-byte extended-header answers.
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

    public CynotoHeader header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_SetLoggingFilter_Data::header()' is null.");

        #endregion

    public CynotoAnswerSSP_SetLoggingFilter_Data(Memory<byte> underlying, int bitIdx)
        : base (underlying, bitIdx)
    {
      // The header and this wrapper share one buffer and start position, so neither keeps a
      // separate copy of the bytes.
      _header = new CynotoHeader (underlying, bitIdx);
    }
    /// <summary>
    /// Creates a zero-filled 4-byte buffer with the header starting at bit 0.
    /// </summary>
    public CynotoAnswerSSP_SetLoggingFilter_Data() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
      string prefix = new string(' ', indent);
      var sb = new StringBuilder();

      sb.AppendLine($"{prefix}header: # CynotoHeader");
      sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

      // Trim('\n') only removes '\n' characters, and only at the two ends of the text.
      return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_SetLoggingFilter_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
