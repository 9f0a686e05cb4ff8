/*
 * Maps a 76-byte ID record: sixteen 32-bit ID codes in bytes 0 to 63, then this node's ID, a
 * second word named my_id_inv, and a checksum word. The codes array is an ArrayWrapper over the
 * same memory, starting at bitIdx.
 */
using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   /// The checksum is calculated by doing an xor of all 16 IDs. My ID is also replicated in the last section.
   /// </summary>
   public class IDCodes : StructWrapper
   {
      public const int SizeBits = 608;

      public const int SizeBytes = 76;

      protected override int SizeBytesLocal => SizeBytes;

      private readonly ArrayWrapper<uint> _codes;
      public ArrayWrapper<uint> codes => _codes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.IDCodes::codes()' is null.");

      public uint my_id
      {
         get => Underlying.Get<uint>(BytePtr + 64);
         set => Underlying.Set<uint>(BytePtr + 64, value);
      }

      public uint my_id_inv
      {
         get => Underlying.Get<uint>(BytePtr + 68);
         set => Underlying.Set<uint>(BytePtr + 68, value);
      }

      /// <summary>
      /// Only stored and returned. Nothing in this class recomputes it when codes or my_id change,
      /// so it goes stale if those change and it is not rewritten.
      /// </summary>
      public uint checksum
      {
         get => Underlying.Get<uint>(BytePtr + 72);
         set => Underlying.Set<uint>(BytePtr + 72, value);
      }

      public IDCodes(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => _codes = new ArrayWrapper<uint>(bitIdx, underlying, new int[]{16});


      public IDCodes() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
