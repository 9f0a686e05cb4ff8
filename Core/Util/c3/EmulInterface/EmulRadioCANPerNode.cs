/*
 * Maps a 52-byte per-node radio/CAN emulation record onto shared memory: a 32-byte reception
 * probability array, a one-byte receive state, and four 32-bit timer values. The array is a byte
 * ArrayWrapper over the same memory, and the other fields are read and written at fixed offsets
 * from BytePtr.
 */
using System;

namespace Util.c3.EmulInterface
{
   public class EmulRadioCANPerNode : StructWrapper
   {
      public const int SizeBits = 416;

      public const int SizeBytes = 52;

      protected override int SizeBytesLocal => SizeBytes;

      private readonly ArrayWrapper<byte> _receptionProbability;
      public ArrayWrapper<byte> reception_probability => _receptionProbability ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.EmulRadioCANPerNode::reception_probability()' is null.");

      public RADIO_EMUL_RX_STATE rx_state
      {
         // Stored as a single byte. No property maps bytes 33 to 35, so the next 32-bit field
         // starts at 36.
         get => (RADIO_EMUL_RX_STATE)Underlying.Get<byte>(BytePtr + 32);
         set => Underlying.Set<byte>(BytePtr + 32, (byte)value);
      }

      public uint old_timer12mhz_1ms_period_shift16
      {
         get => Underlying.Get<uint>(BytePtr + 36);
         set => Underlying.Set<uint>(BytePtr + 36, value);
      }

      public int old_timer12mhz_drift
      {
         get => Underlying.Get<int>(BytePtr + 40);
         set => Underlying.Set<int>(BytePtr + 40, value);
      }

      public uint timer12mhz64k_ftick_period
      {
         get => Underlying.Get<uint>(BytePtr + 44);
         set => Underlying.Set<uint>(BytePtr + 44, value);
      }

      /// <summary>
      /// Signed, unlike the period field above it, so a negative residual reads back as a negative
      /// number.
      /// </summary>
      public int timer12mhz64k_residual
      {
         get => Underlying.Get<int>(BytePtr + 48);
         set => Underlying.Set<int>(BytePtr + 48, value);
      }

      public EmulRadioCANPerNode(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => _receptionProbability = new ArrayWrapper<byte>(bitIdx, underlying, new int[]{32});


      public EmulRadioCANPerNode() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
