using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   /// When ever the structure of the file changes, increment the version number.
   /// This will help the decoder understand that the structure of the file has changed.
   /// </summary>
   public class FileHeaderVersion : StructWrapper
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
      /// The bitIdx comes in unchanged, so the byte lies wherever the caller places the struct.
      /// </summary>
      public FileHeaderVersion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      public FileHeaderVersion() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
