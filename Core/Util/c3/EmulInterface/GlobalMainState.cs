/*
 * Maps a 10-byte main state record: the current and previous special MAIN_TASK_STATE as 16-bit
 * values, five one-byte init flags for the radio, two CAN buses, USB and the display UART, and a
 * one-byte MAIN_TASK_TRIGGER. Fields are packed with no padding, and each access reads or writes
 * the shared buffer directly.
 */
using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   // Source: Global main state
   /// </summary>
   public class GlobalMainState : StructWrapper
   {
      public const int SizeBits = 80;

      public const int SizeBytes = 10;

      protected override int SizeBytesLocal => SizeBytes;

      public MAIN_TASK_STATE main_task_state
      {
         get => (MAIN_TASK_STATE)Underlying.Get<ushort>(BytePtr);
         set => Underlying.Set<ushort>(BytePtr, (ushort)value);
      }

      /// <summary>
      /// Uses the same MAIN_TASK_STATE type as main_task_state, so values written to either field
      /// share one 16-bit encoding.
      /// </summary>
      public MAIN_TASK_STATE prev_special_state
      {
         get => (MAIN_TASK_STATE)Underlying.Get<ushort>(BytePtr + 2);
         set => Underlying.Set<ushort>(BytePtr + 2, (ushort)value);
      }

      /// <summary>
      /// Plain bytes rather than bools, so any nonzero value is kept as written. Nothing here
      /// limits these flags to 0 or 1.
      /// </summary>
      public byte radio_inited
      {
         get => Underlying.Span[BytePtr + 4];
         set => Underlying.Span[BytePtr + 4] = value;
      }

      public byte can1_inited
      {
         get => Underlying.Span[BytePtr + 5];
         set => Underlying.Span[BytePtr + 5] = value;
      }

      public byte can2_inited
      {
         get => Underlying.Span[BytePtr + 6];
         set => Underlying.Span[BytePtr + 6] = value;
      }

      public byte usb_inited
      {
         get => Underlying.Span[BytePtr + 7];
         set => Underlying.Span[BytePtr + 7] = value;
      }

      public byte displ_uart_inited
      {
         get => Underlying.Span[BytePtr + 8];
         set => Underlying.Span[BytePtr + 8] = value;
      }

      public MAIN_TASK_TRIGGER main_task_trigger
      {
         get => (MAIN_TASK_TRIGGER)Underlying.Get<byte>(BytePtr + 9);
         set => Underlying.Set<byte>(BytePtr + 9, (byte)value);
      }

      public GlobalMainState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      { }


      public GlobalMainState() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
