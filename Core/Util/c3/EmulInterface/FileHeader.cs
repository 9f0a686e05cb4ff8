using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   /// This header is placed at the beginning of file. The decoder can use this
   /// to determine how to decode the data.
   /// </summary>
   public class FileHeader : StructWrapper
   {
      public const int SizeBits = 8;

      public const int SizeBytes = 1;

      protected override int SizeBytesLocal => SizeBytes;

      public byte dummy
      {
         get => Underlying.Span[BytePtr];
         set => Underlying.Span[BytePtr] = value;
      }

      /// <summary>
      /// Both constructors map exactly one byte at bitIdx.
      /// </summary>
      public FileHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      public FileHeader() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
