using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   /// For the next size block, each record is {IOandLogicType, Uint32-irq_num, Uint32-number1, Uint32-number2, Uint32-number3}.
   /// The numbers numbers are also dependent on the IOandLogicType.
   /// The file size of the next block is according to the 'size_IOandLogic_data()' function.
   /// </summary>
   public class IOandLogicData : StructWrapper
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
      /// Exactly 1 byte; the next record begins at bitIdx + 8.
      /// </summary>
      public IOandLogicData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      public IOandLogicData() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
