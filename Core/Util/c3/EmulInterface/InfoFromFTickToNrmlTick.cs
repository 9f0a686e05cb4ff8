/*
 * Maps a 2-byte record with a got_packet byte at offset 0 and a signed rssi byte at offset 1, both
 * read and written in place in the shared buffer.
 */
using System;

namespace Util.c3.EmulInterface
{
   public class InfoFromFTickToNrmlTick : StructWrapper
   {
      public const int SizeBits = 16;

      public const int SizeBytes = 2;

      protected override int SizeBytesLocal => SizeBytes;

      public byte got_packet
      {
         get => Underlying.Span[BytePtr];
         set => Underlying.Span[BytePtr] = value;
      }

      public sbyte rssi
      {
         // Read as sbyte, so stored bytes 128 to 255 come back as -128 to -1.
         get => Underlying.Get<sbyte>(BytePtr + 1);
         set => Underlying.Set<sbyte>(BytePtr + 1, value);
      }

      public InfoFromFTickToNrmlTick(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      public InfoFromFTickToNrmlTick() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
