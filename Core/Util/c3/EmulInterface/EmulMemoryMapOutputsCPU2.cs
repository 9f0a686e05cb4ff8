/*
 * Maps an 8-byte CPU2 output block that holds two 32-bit relay words, rly_15b at offset 0 and
 * rly_16b at offset 4, each read and written in place through the base class's underlying memory.
 */
using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   // Source: Outputs CPU2
   /// </summary>
   public class EmulMemoryMapOutputsCPU2 : StructWrapper
   {
      public const int SizeBits = 64;

      public const int SizeBytes = 8;

      protected override int SizeBytesLocal => SizeBytes;

      public uint rly_15b
      {
         get => Underlying.Get<uint>(BytePtr);
         set => Underlying.Set<uint>(BytePtr, value);
      }

      public uint rly_16b
      {
         get => Underlying.Get<uint>(BytePtr + 4);
         set => Underlying.Set<uint>(BytePtr + 4, value);
      }

      public EmulMemoryMapOutputsCPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      /// <summary>
      /// Allocates a zeroed 8-byte buffer, so both relay words read 0 until they are set.
      /// </summary>
      public EmulMemoryMapOutputsCPU2() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
