/*
 * Gives typed read and write access to a 72-byte block of CPU1 outputs inside a shared byte
 * buffer: fourteen 32-bit transistor output words followed by four 32-bit relay words. The relay
 * properties read and write at fixed byte offsets from BytePtr, while the transistor words go
 * through an ArrayWrapper built over the same memory.
 */
using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   // Source: Inputs/Outputs CPU1
   /// </summary>
   public class EmulMemoryMapOutputsCPU1 : StructWrapper
   {
      public const int SizeBits = 576;

      public const int SizeBytes = 72;

      protected override int SizeBytesLocal => SizeBytes;

      /// <summary>
      /// Covers bytes 0 to 55 (14 × 4 bytes), which is why the first relay word, rly_15a, starts at
      /// offset 56.
      /// </summary>
      private readonly ArrayWrapper<uint> _transistorOutBool;
      public ArrayWrapper<uint> transistor_out_bool => _transistorOutBool ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.EmulMemoryMapOutputsCPU1::transistor_out_bool()' is null.");

      public uint rly_15a
      {
         get => Underlying.Get<uint>(BytePtr + 56);
         set => Underlying.Set<uint>(BytePtr + 56, value);
      }

      public uint rly_15b
      {
         get => Underlying.Get<uint>(BytePtr + 60);
         set => Underlying.Set<uint>(BytePtr + 60, value);
      }

      public uint rly_16a
      {
         get => Underlying.Get<uint>(BytePtr + 64);
         set => Underlying.Set<uint>(BytePtr + 64, value);
      }

      public uint rly_16b
      {
         get => Underlying.Get<uint>(BytePtr + 68);
         set => Underlying.Set<uint>(BytePtr + 68, value);
      }

      public EmulMemoryMapOutputsCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => _transistorOutBool = new ArrayWrapper<uint>(bitIdx, underlying, new int[]{14});


      public EmulMemoryMapOutputsCPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
