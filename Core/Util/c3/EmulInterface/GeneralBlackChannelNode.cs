/*
 * Maps a 52-byte per-node black channel record onto shared memory. It holds sync and timing
 * counters, a byte index next to a four-entry array of sent timestamps, a state enum, debug
 * counters, a signed millisecond offset, the other node's ID code, the latest received timestamp
 * and a CRC24 seed. Scalars are read at fixed offsets from BytePtr, and the timestamp array is an
 * ArrayWrapper over the same memory.
 */
using System;

namespace Util.c3.EmulInterface
{
   public class GeneralBlackChannelNode : StructWrapper
   {
      public const int SizeBits = 416;

      public const int SizeBytes = 52;

      protected override int SizeBytesLocal => SizeBytes;

      public uint dtz_restart_sync
      {
         get => Underlying.Get<uint>(BytePtr);
         set => Underlying.Set<uint>(BytePtr, value);
      }

      public ushort ms_time_since_rx_ts
      {
         get => Underlying.Get<ushort>(BytePtr + 4);
         set => Underlying.Set<ushort>(BytePtr + 4, value);
      }

      public byte black_channel_idx
      {
         get => Underlying.Span[BytePtr + 6];
         set => Underlying.Span[BytePtr + 6] = value;
      }

      /// <summary>
      /// Nothing here limits this index to the four entries of ms_sent_timestamps. Any range rule
      /// is left to the code that reads and writes it.
      /// </summary>
      public byte sent_ts_idx
      {
         get => Underlying.Span[BytePtr + 7];
         set => Underlying.Span[BytePtr + 7] = value;
      }

      private readonly ArrayWrapper<uint> _msSentTimestamps;
      public ArrayWrapper<uint> ms_sent_timestamps => _msSentTimestamps ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.GeneralBlackChannelNode::ms_sent_timestamps()' is null.");

      public byte dtz_ms_time_to_tx
      {
         get => Underlying.Span[BytePtr + 24];
         set => Underlying.Span[BytePtr + 24] = value;
      }

      public GBC_STATE state
      {
         // Stored as one byte and cast on read, so a stored value with no named member comes back
         // as a raw GBC_STATE number.
         get => (GBC_STATE)Underlying.Get<byte>(BytePtr + 25);
         set => Underlying.Set<byte>(BytePtr + 25, (byte)value);
      }

      public byte dbg_num_rx_pkt
      {
         get => Underlying.Span[BytePtr + 26];
         set => Underlying.Span[BytePtr + 26] = value;
      }

      public byte dbg_num_rx_sync
      {
         get => Underlying.Span[BytePtr + 27];
         set => Underlying.Span[BytePtr + 27] = value;
      }

      public ushort ms_turn_around_time
      {
         get => Underlying.Get<ushort>(BytePtr + 28);
         set => Underlying.Set<ushort>(BytePtr + 28, value);
      }

      public ushort ms_since_last_sync_adjust
      {
         get => Underlying.Get<ushort>(BytePtr + 30);
         set => Underlying.Set<ushort>(BytePtr + 30, value);
      }

      /// <summary>
      /// Signed 32-bit, so it can hold offsets in either direction.
      /// </summary>
      public int ms_offset
      {
         get => Underlying.Get<int>(BytePtr + 32);
         set => Underlying.Set<int>(BytePtr + 32, value);
      }

      public uint others_id_code
      {
         get => Underlying.Get<uint>(BytePtr + 36);
         set => Underlying.Set<uint>(BytePtr + 36, value);
      }

      public uint ts_latest_received_other
      {
         get => Underlying.Get<uint>(BytePtr + 40);
         set => Underlying.Set<uint>(BytePtr + 40, value);
      }

      public ushort dbg_num_invalid_rx_ts
      {
         get => Underlying.Get<ushort>(BytePtr + 44);
         set => Underlying.Set<ushort>(BytePtr + 44, value);
      }

      /// <summary>
      /// No property maps bytes 46 and 47, so this 32-bit seed starts at 48. Only the value is
      /// stored here; no CRC is computed.
      /// </summary>
      public uint crc24seed
      {
         get => Underlying.Get<uint>(BytePtr + 48);
         set => Underlying.Set<uint>(BytePtr + 48, value);
      }

      /// <summary>
      /// The timestamp array starts 64 bits past bitIdx (byte 8). Its four 32-bit entries fill
      /// bytes 8 to 23, up to dtz_ms_time_to_tx at 24.
      /// </summary>
      public GeneralBlackChannelNode(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => _msSentTimestamps = new ArrayWrapper<uint>(64 + bitIdx, underlying, new int[]{4});


      public GeneralBlackChannelNode() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
