/*
 * Maps a 12-byte fast-tick state record: one state byte, three padding bytes exposed as an array,
 * and then two 32-bit words at offsets 4 and 8. Reads and writes go straight to the shared buffer
 * at BytePtr.
 */
using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   // Source: FTickStates
   /// </summary>
   public class FTickStates : StructWrapper
   {
      public const int SizeBits = 96;

      public const int SizeBytes = 12;

      protected override int SizeBytesLocal => SizeBytes;

      public byte synced_state
      {
         get => Underlying.Span[BytePtr];
         set => Underlying.Span[BytePtr] = value;
      }

      private readonly ArrayWrapper<byte> _pad1;
      public ArrayWrapper<byte> pad1 => _pad1 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.FTickStates::pad1()' is null.");

      public uint cpu2_flags
      {
         get => Underlying.Get<uint>(BytePtr + 4);
         set => Underlying.Set<uint>(BytePtr + 4, value);
      }

      public uint keep_sync_ms
      {
         get => Underlying.Get<uint>(BytePtr + 8);
         set => Underlying.Set<uint>(BytePtr + 8, value);
      }

      /// <summary>
      /// The padding array starts 8 bits past bitIdx, which is byte 1 right after synced_state. Its
      /// 3 bytes fill the space up to cpu2_flags at offset 4.
      /// </summary>
      public FTickStates(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => _pad1 = new ArrayWrapper<byte>(8 + bitIdx, underlying, new int[]{3});


      public FTickStates() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
