/*
 * Maps a 108-byte CPU2 code follow-control record. The main loop, fastIrq and f1KIrq sections each
 * have a 32-bit index followed by a 20-byte array, with some flag bytes after them, and the record
 * ends with a backup CRC, a backup index and a 20-byte backup buffer. The four byte arrays are
 * ArrayWrappers built in the constructor over the same memory, and the scalars are read at fixed
 * byte offsets from BytePtr.
 */
using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   // Source: Main 2 code follow control.
   /// </summary>
   public class FollowControlCPU2 : StructWrapper
   {
      public const int SizeBits = 864;

      public const int SizeBytes = 108;

      protected override int SizeBytesLocal => SizeBytes;

      public uint mainloopIndex
      {
         get => Underlying.Get<uint>(BytePtr);
         set => Underlying.Set<uint>(BytePtr, value);
      }

      private readonly ArrayWrapper<byte> _mainLoop;
      public ArrayWrapper<byte> mainLoop => _mainLoop ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.FollowControlCPU2::mainLoop()' is null.");

      public uint fastIrqIndex
      {
         get => Underlying.Get<uint>(BytePtr + 24);
         set => Underlying.Set<uint>(BytePtr + 24, value);
      }

      private readonly ArrayWrapper<byte> _fastIrq;
      public ArrayWrapper<byte> fastIrq => _fastIrq ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.FollowControlCPU2::fastIrq()' is null.");

      /// <summary>
      /// Sits at byte 48, right after the fastIrq array (28 + 20). No property maps bytes 49 to 51,
      /// so f1KIrqIndex starts at 52.
      /// </summary>
      public byte fastIrq_usartDmaSendPacket
      {
         get => Underlying.Span[BytePtr + 48];
         set => Underlying.Span[BytePtr + 48] = value;
      }

      public uint f1KIrqIndex
      {
         get => Underlying.Get<uint>(BytePtr + 52);
         set => Underlying.Set<uint>(BytePtr + 52, value);
      }

      private readonly ArrayWrapper<byte> _f1KIrq;
      public ArrayWrapper<byte> f1KIrq => _f1KIrq ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.FollowControlCPU2::f1KIrq()' is null.");

      public byte f1KIrq_usartDmaCheckIfRxNewPacket
      {
         get => Underlying.Span[BytePtr + 76];
         set => Underlying.Span[BytePtr + 76] = value;
      }

      public byte f1KIrq_usartDmaCheckSendPacket
      {
         get => Underlying.Span[BytePtr + 77];
         set => Underlying.Span[BytePtr + 77] = value;
      }

      public uint backUpCrc
      {
         get => Underlying.Get<uint>(BytePtr + 80);
         set => Underlying.Set<uint>(BytePtr + 80, value);
      }

      public uint backUpIndex
      {
         get => Underlying.Get<uint>(BytePtr + 84);
         set => Underlying.Set<uint>(BytePtr + 84, value);
      }

      private readonly ArrayWrapper<byte> _backBuffer;
      public ArrayWrapper<byte> backBuffer => _backBuffer ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.FollowControlCPU2::backBuffer()' is null.");

      /// <summary>
      /// Array positions are given in bits past bitIdx: 32 is byte 4 after mainloopIndex, 224 is
      /// byte 28 after fastIrqIndex, 448 is byte 56 after f1KIrqIndex, and 704 is byte 88 after
      /// backUpIndex. Each 20-byte array ends where the next field begins; for example, 88 + 20 =
      /// 108, the record size.
      /// </summary>
      public FollowControlCPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         _mainLoop = new ArrayWrapper<byte>(32 + bitIdx, underlying, new int[]{20});
         _fastIrq = new ArrayWrapper<byte>(224 + bitIdx, underlying, new int[]{20});
         _f1KIrq = new ArrayWrapper<byte>(448 + bitIdx, underlying, new int[]{20});
         _backBuffer = new ArrayWrapper<byte>(704 + bitIdx, underlying, new int[]{20});
      }


      public FollowControlCPU2() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
