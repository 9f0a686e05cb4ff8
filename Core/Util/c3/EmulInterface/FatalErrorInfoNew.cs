/*
 * Maps a 48-byte fatal error record onto shared memory. It holds a magic word, the current error
 * code and a repeat count, four previous error codes, four 32-bit arguments, source line and
 * reentry fields, an interrupt number, and a description of an extra data block (type, length,
 * pointer, CRC32). Enum fields are stored as raw integers and cast on each access, and the
 * previous-error list is an ArrayWrapper over the same memory.
 */
using System;

namespace Util.c3.EmulInterface
{
   /// <summary>
   // Source: Fatal error info
   /// </summary>
   public class FatalErrorInfoNew : StructWrapper
   {
      public const int SizeBits = 384;

      public const int SizeBytes = 48;

      protected override int SizeBytesLocal => SizeBytes;

      public uint magic
      {
         get => Underlying.Get<uint>(BytePtr);
         set => Underlying.Set<uint>(BytePtr, value);
      }

      public ERROR error_code
      {
         // Stored as 16 bits. A stored number with no matching ERROR member still reads back as
         // that raw number cast to ERROR, because enum casts do not validate.
         get => (ERROR)Underlying.Get<ushort>(BytePtr + 4);
         set => Underlying.Set<ushort>(BytePtr + 4, (ushort)value);
      }

      public ushort same_counter
      {
         get => Underlying.Get<ushort>(BytePtr + 6);
         set => Underlying.Set<ushort>(BytePtr + 6, value);
      }

      private readonly ArrayWrapper<ERROR> _fatalErrorsPrev;
      public ArrayWrapper<ERROR> fatal_errors_prev => _fatalErrorsPrev ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<Util.c3.EmulInterface.ERROR> Util.c3.EmulInterface.FatalErrorInfoNew::fatal_errors_prev()' is null.");

      public uint arg0
      {
         get => Underlying.Get<uint>(BytePtr + 16);
         set => Underlying.Set<uint>(BytePtr + 16, value);
      }

      public uint arg1
      {
         get => Underlying.Get<uint>(BytePtr + 20);
         set => Underlying.Set<uint>(BytePtr + 20, value);
      }

      public uint arg2
      {
         get => Underlying.Get<uint>(BytePtr + 24);
         set => Underlying.Set<uint>(BytePtr + 24, value);
      }

      public uint arg3
      {
         get => Underlying.Get<uint>(BytePtr + 28);
         set => Underlying.Set<uint>(BytePtr + 28, value);
      }

      public ushort line
      {
         get => Underlying.Get<ushort>(BytePtr + 32);
         set => Underlying.Set<ushort>(BytePtr + 32, value);
      }

      public ushort reentrant_check
      {
         get => Underlying.Get<ushort>(BytePtr + 34);
         set => Underlying.Set<ushort>(BytePtr + 34, value);
      }

      public byte isr_number
      {
         get => Underlying.Span[BytePtr + 36];
         set => Underlying.Span[BytePtr + 36] = value;
      }

      public FATAL_EXTRA_DATA_TYPE extdata_type
      {
         get => (FATAL_EXTRA_DATA_TYPE)Underlying.Get<byte>(BytePtr + 37);
         set => Underlying.Set<byte>(BytePtr + 37, (byte)value);
      }

      public ushort extdata_len
      {
         get => Underlying.Get<ushort>(BytePtr + 38);
         set => Underlying.Set<ushort>(BytePtr + 38, value);
      }

      public uint ptr_to_extdata
      {
         get => Underlying.Get<uint>(BytePtr + 40);
         set => Underlying.Set<uint>(BytePtr + 40, value);
      }

      /// <summary>
      /// Only stored and returned. Nothing in this class computes this CRC or checks it against the
      /// extra data.
      /// </summary>
      public uint extdata_crc32
      {
         get => Underlying.Get<uint>(BytePtr + 44);
         set => Underlying.Set<uint>(BytePtr + 44, value);
      }

      /// <summary>
      /// The previous-error array starts 64 bits past bitIdx, at byte 8 right after same_counter.
      /// Its four entries end before arg0 at byte 16.
      /// </summary>
      public FatalErrorInfoNew(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => _fatalErrorsPrev = new ArrayWrapper<ERROR>(64 + bitIdx, underlying, new int[]{4});


      public FatalErrorInfoNew() : this(new Memory<byte>(new byte[SizeBytes]), 0)
      { }
   }
}
