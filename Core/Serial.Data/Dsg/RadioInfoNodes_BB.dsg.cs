/*
 * Views a 540672-byte region of a byte buffer as 16 consecutive NodeRadioInfo_BB records, laid out
 * from the given bit index in the caller's buffer.
 */
namespace Serial.Data.Dsg
{
public class RadioInfoNodes_BB : Util.StructWrapper
{
   public const int SizeBits = 4325376;
   public const int SizeBytes = 540672;
   protected override int SizeBytesLocal { get => SizeBytes; }

   [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
   private readonly Util.CompoundArrayWrapper<NodeRadioInfo_BB> nodesArray;
   
   /// <summary>
   /// Throws InvalidOperationException instead of returning null if the backing field is unset.
   /// </summary>
   public Util.CompoundArrayWrapper<NodeRadioInfo_BB> nodes { get => nodesArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Serial.Data.Dsg.NodeRadioInfo_BB> Serial.Data.Dsg.RadioInfoNodes_BB::nodes()' is null."); }

   public RadioInfoNodes_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
   {
      #pragma warning disable CS1503
      // The element stride of 270336 bits equals NodeRadioInfo_BB.SizeBits, and 16 of them give
      // 4325376 bits, matching SizeBits.
      this.nodesArray = new (bitIdx, 270336, underlying, new int[]{16});
      #pragma warning restore CS1503
   }
   public RadioInfoNodes_BB() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
