using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   /// For the next size block, each record is {Follow-Control, Uint32-number}.
   /// The number is only present where the Follow-Control type requires it.
   /// The file size of the next block is according to the 'size_*_data()' function.
   /// </summary>
   public class FollowControl : StructWrapper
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
      /// Size is exactly 1 byte, so neighbouring records start at bitIdx + 8.
      /// </summary>
      public FollowControl(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      public FollowControl() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
