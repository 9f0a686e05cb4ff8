/*
 * Lays typed views over a 33792-byte region of a shared byte buffer, starting at a given bit
 * index: a debug-data union at that bit and a 16 by 16 uint array further in.
 */
namespace Serial.Data.Dsg
{
public class NodeRadioInfo_BB : Util.StructWrapper
{
   public const int SizeBits = 270336;
   public const int SizeBytes = 33792;
   protected override int SizeBytesLocal { get => SizeBytes; }

   [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
   private readonly RadioDebugDataUnion_BB debugData;
   [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
   private readonly Util.ArrayWrapper<uint> allMemories;
   
   public RadioDebugDataUnion_BB debug_data { get => debugData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.RadioDebugDataUnion_BB Serial.Data.Dsg.NodeRadioInfo_BB::debug_data()' is null."); }
   public Util.ArrayWrapper<uint> all_memories { get => allMemories ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.NodeRadioInfo_BB::all_memories()' is null."); }

   public NodeRadioInfo_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
   {
      this.debugData = new (underlying, bitIdx);
      #pragma warning disable CS1503
      // 262144 bits is 32768 bytes in; 16 by 16 uints is 8192 bits, so the array ends exactly at
      // SizeBits (270336).
      this.allMemories = new (bitIdx + 262144, underlying, new int[]{16, 16});
      #pragma warning restore CS1503
   }
   /// <summary>
   /// Standalone instance over its own zeroed buffer of SizeBytes, starting at bit 0.
   /// </summary>
   public NodeRadioInfo_BB() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
