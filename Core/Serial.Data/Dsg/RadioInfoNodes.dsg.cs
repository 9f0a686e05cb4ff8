/*
 * Views a 16896-byte region of a byte buffer as 16 consecutive node radio records, laid out from
 * the given bit index in the caller's buffer.
 */
namespace Serial.Data.Dsg
{
public class RadioInfoNodes : Util.StructWrapper
{
   public const int SizeBits = 135168;
   public const int SizeBytes = 16896;
   protected override int SizeBytesLocal { get => SizeBytes; }

   [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
   private readonly Util.CompoundArrayWrapper<NodeRadioInfo> nodesArray;
   
   public Util.CompoundArrayWrapper<NodeRadioInfo> nodes { get => nodesArray ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Serial.Data.Dsg.NodeRadioInfo> Serial.Data.Dsg.RadioInfoNodes::nodes()' is null."); }

   public RadioInfoNodes(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
   {
      #pragma warning disable CS1503
      // 16 elements of 8448 bits each give 135168 bits, matching SizeBits.
      this.nodesArray = new (bitIdx, 8448, underlying, new int[]{16});
      #pragma warning restore CS1503
   }
   /// <summary>
   /// When no region is supplied, the view gets a fresh zeroed buffer of SizeBytes, starting at bit
   /// 0.
   /// </summary>
   public RadioInfoNodes() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
