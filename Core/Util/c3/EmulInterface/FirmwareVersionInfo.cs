/*
 * Maps a 4-byte firmware version record as four single-byte fields at offsets 0 to 3
 * (src_id_major, src_id_minor, src_version_major and src_version_pre). Each field is read and
 * written directly through the span of the shared memory with no conversion.
 */
using System;

namespace Util.c3.EmulInterface
{
   public class FirmwareVersionInfo : StructWrapper
   {
      public const int SizeBits = 32;

      public const int SizeBytes = 4;

      protected override int SizeBytesLocal => SizeBytes;

      public byte src_id_major
      {
         get => Underlying.Span[BytePtr];
         set => Underlying.Span[BytePtr] = value;
      }

      public byte src_id_minor
      {
         get => Underlying.Span[BytePtr + 1];
         set => Underlying.Span[BytePtr + 1] = value;
      }

      public byte src_version_major
      {
         get => Underlying.Span[BytePtr + 2];
         set => Underlying.Span[BytePtr + 2] = value;
      }

      public byte src_version_pre
      {
         get => Underlying.Span[BytePtr + 3];
         set => Underlying.Span[BytePtr + 3] = value;
      }

      public FirmwareVersionInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      public FirmwareVersionInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
