/*
 * Wraps a single 32-bit word, avgTimeBetweenIrqs, at offset 0 of a 4-byte block, read and written
 * in place in the shared buffer.
 */
using System;

namespace Util.c3.EmulInterface
{
   public class FastInterrupt : StructWrapper
   {
      public const int SizeBits = 32;

      public const int SizeBytes = 4;

      protected override int SizeBytesLocal => SizeBytes;

      public uint avgTimeBetweenIrqs
      {
         get => Underlying.Get<uint>(BytePtr);
         set => Underlying.Set<uint>(BytePtr, value);
      }

      public FastInterrupt(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      public FastInterrupt() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
