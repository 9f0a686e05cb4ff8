/*
 * Defines message classes for a command protocol. Most commands have a request class and an answer
 * class, and each of these holds a *_Data payload that views a byte buffer at fixed offsets. Each
 * payload extends StructWrapper and places a header object at the start of the same memory. Its
 * other fields are read and written directly in that memory at byte offsets from BytePtr, so
 * setting a field changes the packet bytes at once. Each packet class creates its payload over a
 * fresh zero-filled buffer. Its constructor then stamps the header's length with the payload size
 * and its cmd with the command ID. Name and Id overrides expose the concrete values to code that
 * holds a base reference.
 */
using System;
using System.Diagnostics;
using Util;
using Serial.Data;
using Serial.Data.Garvevex;
using Serial.Data.Structs;

namespace Serial.Data.Dsg
{
   /// <summary>
   /// Request echo payload: a 4-byte CynotoHeader followed by 4 raw data bytes, 8 bytes in all
   /// (SizeBits = 8 * 8 = 64).
   /// </summary>
   public class CynotoRequestEcho_Data : StructWrapper
   {
      /// <summary>
      /// SizeBytes is the length the default constructor allocates and SizeBytesLocal reports;
      /// SizeBits is the same length times 8, so the two must change together when a field is
      /// added.
      /// </summary>
      public const int SizeBits = 64;
      public const int SizeBytes = 8;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeader headerField;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly ArrayWrapper<byte> dataField;

      /// <summary>
      /// Gives StructWrapper this payload's byte length, 8 here.
      /// </summary>
      protected override int SizeBytesLocal => SizeBytes;

      /// <summary>
      /// The guard throws InvalidOperationException instead of returning null; both constructors
      /// end in the one that assigns headerField, so it is set once construction completes.
      /// </summary>
      public CynotoHeader header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestEcho_Data::header()' is null.");

      public ArrayWrapper<byte> data => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.CynotoRequestEcho_Data::data()' is null.");

      public CynotoRequestEcho_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         // Header and data views are built over the same Memory, so a write through either one
         // changes the single shared buffer; the header starts at bitIdx itself.
         headerField = new(underlying, bitIdx);
         // Data starts 32 bits (4 bytes) after the header start and spans 4 elements; with bitIdx
         // 0 it covers bytes 4 to 7, the last bytes of the 8-byte payload.
         dataField = new(32 + bitIdx, underlying, 4);
      }

      /// <summary>
      /// Allocates a new zero-filled 8-byte array at bit 0, so every field reads as zero until it
      /// is set.
      /// </summary>
      public CynotoRequestEcho_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Answer echo payload with a layout identical to the request echo payload: a 4-byte header,
   /// then 4 data bytes at bit offset 32, 8 bytes in all.
   /// </summary>
   public class CynotoAnswerEcho_Data : StructWrapper
   {
      public const int SizeBits = 64;
      public const int SizeBytes = 8;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeader headerField;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly ArrayWrapper<byte> dataField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeader header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerEcho_Data::header()' is null.");

      public ArrayWrapper<byte> data => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Data.Dsg.CynotoAnswerEcho_Data::data()' is null.");

      /// <summary>
      /// Like the request payload, both views share the given memory, and the data view is offset
      /// by 32 bits from bitIdx.
      /// </summary>
      public CynotoAnswerEcho_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         headerField = new(underlying, bitIdx);
         dataField = new(32 + bitIdx, underlying, 4);
      }

      public CynotoAnswerEcho_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Echo service extended. Returns back with the stored data in the echo packet. Double transparant if the received data is stored to be send back with the reply.
   /// </summary>
   public class CynotoRequestEchoExt : CynotoReqBaseExt
   {
      /// <summary>
      /// The new modifier hides the base class constant, so code that reads NAME or ID through the
      /// base type sees the base value; the Name and Id overrides below return these ones.
      /// </summary>
      public new const string NAME = "EchoExt";
      public new const ushort ID = 7;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoRequestEchoExt::Name()' is null.");

      public override ushort Id => ID;

      /// <summary>
      /// Header returns the payload's own header object, so changes made through Header and through
      /// Data.header land in the same bytes.
      /// </summary>
      public override CynotoHeaderReqExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestEchoExt::Header()' is null.");

      /// <summary>
      /// The setter only swaps the payload object and does not rewrite header.length or cmd, so a
      /// replacement payload must already carry its own header values.
      /// </summary>
      public CynotoRequestEchoExt_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestEchoExt_Data Serial.Data.Dsg.CynotoRequestEchoExt::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestEchoExt_Data Serial.Data.Dsg.CynotoRequestEchoExt::Data()' to null."); }

      /// <summary>
      /// Hands the payload to the base class as a plain StructWrapper.
      /// </summary>
      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoRequestEchoExt_Data dataField = new();

      public CynotoRequestEchoExt() : base()
      {
         // Data.Size is cast to byte; every payload here is at most 20 bytes, and a size above 255
         // would keep only its low 8 bits.
         Data.header.length = (byte)Data.Size;
         // Stamps command number 7 into the header, so the packet carries its own identity in its
         // bytes.
         Data.header.cmd = ID;
      }
   }
   /// <summary>
   /// Echo service extended. Returns back with the stored data in the echo packet. Double transparant if the received data is stored to be send back with the reply.
   /// </summary>
   public class CynotoAnswerEchoExt : CynotoAnsBaseExt
   {
      public new const string NAME = "EchoExt";
      public new const ushort ID = 7;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoAnswerEchoExt::Name()' is null.");

      public override ushort Id => ID;

      /// <summary>
      /// As in the request class, assigning a new payload does not re-stamp its header length or
      /// command.
      /// </summary>
      public CynotoAnswerEchoExt_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerEchoExt_Data Serial.Data.Dsg.CynotoAnswerEchoExt::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerEchoExt_Data Serial.Data.Dsg.CynotoAnswerEchoExt::Data()' to null."); }

      public override CynotoHeaderAnsExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderAnsExtended Serial.Data.Dsg.CynotoAnswerEchoExt::Header()' is null.");

      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoAnswerEchoExt_Data dataField = new();

      /// <summary>
      /// The initializer has already created the 8-byte answer payload before this body runs.
      /// </summary>
      public CynotoAnswerEchoExt() : base()
      {
         // Writes the answer payload's size as the length; for EchoExt the answer and request
         // payloads differ, 8 bytes here against 12 for the request.
         Data.header.length = (byte)Data.Size;
         Data.header.cmd = ID;
      }
   }
   /// <summary>
   /// Request payload of 12 bytes that declares only the extended request header; no field is read
   /// or written past it in this class.
   /// </summary>
   public class CynotoRequestEchoExt_Data : StructWrapper
   {
      /// <summary>
      /// 96 bits equal 12 bytes.
      /// </summary>
      public const int SizeBits = 96;
      public const int SizeBytes = 12;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeaderReqExtended headerField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeaderReqExtended header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestEchoExt_Data::header()' is null.");

      public CynotoRequestEchoExt_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         // The header is the only view over the buffer, starting at bitIdx.
         headerField = new(underlying, bitIdx);
      }

      public CynotoRequestEchoExt_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Answer payload of 8 bytes that holds only the extended answer header.
   /// </summary>
   public class CynotoAnswerEchoExt_Data : StructWrapper
   {
      public const int SizeBits = 64;
      public const int SizeBytes = 8;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeaderAnsExtended headerField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeaderAnsExtended header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderAnsExtended Serial.Data.Dsg.CynotoAnswerEchoExt_Data::header()' is null.");

      public CynotoAnswerEchoExt_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         headerField = new(underlying, bitIdx);
      }

      public CynotoAnswerEchoExt_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Erase settings. Delete the settings in flash for a section
   /// </summary>
   public class CynotoRequestEraseSettings : CynotoReqBase
   {
      /// <summary>
      /// Hides the base NAME; the Name override returns this string.
      /// </summary>
      public new const string NAME = "EraseSettings";
      /// <summary>
      /// Command number 54 is shared by the request and answer classes.
      /// </summary>
      public new const ushort ID = 54;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoRequestEraseSettings::Name()' is null.");

      public override ushort Id => ID;

      public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestEraseSettings::Header()' is null.");

      public CynotoRequestEraseSettings_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestEraseSettings_Data Serial.Data.Dsg.CynotoRequestEraseSettings::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestEraseSettings_Data Serial.Data.Dsg.CynotoRequestEraseSettings::Data()' to null."); }

      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoRequestEraseSettings_Data dataField = new();

      public CynotoRequestEraseSettings() : base()
      {
         // The length byte is the 7-byte request payload size.
         Data.header.length = (byte)Data.Size;
         Data.header.cmd = ID;
      }
   }
   /// <summary>
   /// Erase settings. Delete the settings in flash for a section
   /// </summary>
   public class CynotoAnswerEraseSettings : CynotoAnsBase
   {
      public new const string NAME = "EraseSettings";
      public new const ushort ID = 54;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoAnswerEraseSettings::Name()' is null.");

      public override ushort Id => ID;

      /// <summary>
      /// Swapping the payload object leaves its header untouched; the constructor stamps only the
      /// first one.
      /// </summary>
      public CynotoAnswerEraseSettings_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerEraseSettings_Data Serial.Data.Dsg.CynotoAnswerEraseSettings::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerEraseSettings_Data Serial.Data.Dsg.CynotoAnswerEraseSettings::Data()' to null."); }

      public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerEraseSettings::Header()' is null.");

      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoAnswerEraseSettings_Data dataField = new();

      public CynotoAnswerEraseSettings() : base()
      {
         // For this answer the length written is 4, the header-only payload.
         Data.header.length = (byte)Data.Size;
         Data.header.cmd = ID;
      }
   }
   /// <summary>
   /// Request payload: the plain 4-byte header, then three single-byte fields at offsets 4, 5 and
   /// 6, 7 bytes in all.
   /// </summary>
   public class CynotoRequestEraseSettings_Data : StructWrapper
   {
      public const int SizeBits = 56;
      public const int SizeBytes = 7;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeader headerField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeader header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestEraseSettings_Data::header()' is null.");

      /// <summary>
      /// Stored as one raw byte at BytePtr + 4 straight in the shared Span; if the buffer ends
      /// before that byte, the Span indexer throws IndexOutOfRangeException.
      /// </summary>
      public byte settings_collection_idx
      {
         get => Underlying.Span[BytePtr + 4];
         set { Underlying.Span[BytePtr + 4] = value; }
      }

      /// <summary>
      /// Byte at offset 5, right after settings_collection_idx; any value from 0 to 255 is stored
      /// unchanged.
      /// </summary>
      public byte start_index
      {
         get => Underlying.Span[BytePtr + 5];
         set { Underlying.Span[BytePtr + 5] = value; }
      }

      /// <summary>
      /// Last byte of the payload, at offset 6; with bitIdx 0 the payload fills bytes 0 to 6 of the
      /// 7-byte default array.
      /// </summary>
      public byte num_blocks
      {
         get => Underlying.Span[BytePtr + 6];
         set { Underlying.Span[BytePtr + 6] = value; }
      }

      public CynotoRequestEraseSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         headerField = new(underlying, bitIdx);
      }

      /// <summary>
      /// The default 7-byte zero buffer leaves all three fields at 0 until they are set.
      /// </summary>
      public CynotoRequestEraseSettings_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Answer payload of only the 4-byte header, with no fields after it.
   /// </summary>
   public class CynotoAnswerEraseSettings_Data : StructWrapper
   {
      public const int SizeBits = 32;
      public const int SizeBytes = 4;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeader headerField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeader header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerEraseSettings_Data::header()' is null.");

      public CynotoAnswerEraseSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         headerField = new(underlying, bitIdx);
      }

      public CynotoAnswerEraseSettings_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Jump to mem. Specify a reset magic and address for a program to start (leaves bootloader and jumps to application flash section). Bootloader prefers it if the PC is busy to respond.
   /// </summary>
   public class CynotoRequestJumpToMem : CynotoReqBaseExt
   {
      /// <summary>
      /// Hides the base NAME; the Name override returns it.
      /// </summary>
      public new const string NAME = "JumpToMem";
      /// <summary>
      /// The request is stamped with command number 23.
      /// </summary>
      public new const ushort ID = 23;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoRequestJumpToMem::Name()' is null.");

      public override ushort Id => ID;

      /// <summary>
      /// Header is typed as the extended request header, matching the payload's header field.
      /// </summary>
      public override CynotoHeaderReqExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestJumpToMem::Header()' is null.");

      public CynotoRequestJumpToMem_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestJumpToMem_Data Serial.Data.Dsg.CynotoRequestJumpToMem::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestJumpToMem_Data Serial.Data.Dsg.CynotoRequestJumpToMem::Data()' to null."); }

      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoRequestJumpToMem_Data dataField = new();

      public CynotoRequestJumpToMem() : base()
      {
         // The request uses the extended header type while the answer uses the plain CynotoHeader;
         // length is each payload's own size.
         Data.header.length = (byte)Data.Size;
         Data.header.cmd = ID;
      }
   }
   /// <summary>
   /// Jump to mem. Specify a reset magic and address for a program to start (leaves bootloader and jumps to application flash section). Bootloader prefers it if the PC is busy to respond.
   /// </summary>
   public class CynotoAnswerJumpToMem : CynotoAnsBase
   {
      public new const string NAME = "JumpToMem";
      /// <summary>
      /// ID here is 22, while the request class uses 23, so the cmd this constructor writes and the
      /// Id it reports differ from the request's.
      /// </summary>
      public new const ushort ID = 22;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoAnswerJumpToMem::Name()' is null.");

      public override ushort Id => ID;

      public CynotoAnswerJumpToMem_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerJumpToMem_Data Serial.Data.Dsg.CynotoAnswerJumpToMem::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerJumpToMem_Data Serial.Data.Dsg.CynotoAnswerJumpToMem::Data()' to null."); }

      /// <summary>
      /// Unlike the request, the answer exposes a plain CynotoHeader.
      /// </summary>
      public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerJumpToMem::Header()' is null.");

      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoAnswerJumpToMem_Data dataField = new();

      public CynotoAnswerJumpToMem() : base()
      {
         Data.header.length = (byte)Data.Size;
         Data.header.cmd = ID;
      }
   }
   /// <summary>
   /// Request payload of 20 bytes: the bytes before offset 12 lie ahead of the fields, then addr at
   /// offset 12 and reset_magic at offset 16, 4 bytes each, so 12 + 4 + 4 = 20.
   /// </summary>
   public class CynotoRequestJumpToMem_Data : StructWrapper
   {
      public const int SizeBits = 160;
      public const int SizeBytes = 20;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeaderReqExtended headerField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeaderReqExtended header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestJumpToMem_Data::header()' is null.");

      public uint addr
      {
         // Typed uint read and write at BytePtr + 12 through the Get and Set helpers; byte order
         // is whatever those helpers use.
         get => Underlying.Get<uint>(BytePtr + 12);
         set { Underlying.Set<uint>(BytePtr + 12, value); }
      }

      /// <summary>
      /// Stored as a raw uint at offset 16; the getter casts it without validation, so a value that
      /// matches no RESET_MAGIC_TYPE member is returned as it is rather than rejected.
      /// </summary>
      public RESET_MAGIC_TYPE reset_magic
      {
         get => (RESET_MAGIC_TYPE)Underlying.Get<uint>(BytePtr + 16);
         // (uint)value turns the enum back into its raw number before the 4 bytes are written.
         set { Underlying.Set<uint>(BytePtr + 16, (uint)value); }
      }

      public CynotoRequestJumpToMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         headerField = new(underlying, bitIdx);
      }

      public CynotoRequestJumpToMem_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Answer payload: the plain 4-byte header and a signed 32-bit reply at offset 4, 4 + 4 = 8
   /// bytes.
   /// </summary>
   public class CynotoAnswerJumpToMem_Data : StructWrapper
   {
      public const int SizeBits = 64;
      public const int SizeBytes = 8;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeader headerField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeader header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerJumpToMem_Data::header()' is null.");

      public int reply
      {
         get => Underlying.Get<int>(BytePtr + 4);
         // Set infers int from value, so it writes 4 bytes at offset 4, matching the getter's
         // Get<int>.
         set { Underlying.Set(BytePtr + 4, value); }
      }

      public CynotoAnswerJumpToMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         headerField = new(underlying, bitIdx);
      }

      public CynotoAnswerJumpToMem_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// NOK is a response command that is sent whenever the target has received a command that it does not accept.
   /// </summary>
   public class CynotoRequestNOK : CynotoReqBase
   {
      /// <summary>
      /// Hides the base NAME; the Name override returns it.
      /// </summary>
      public new const string NAME = "NOK";
      /// <summary>
      /// Command number 2 is used by both NOK classes.
      /// </summary>
      public new const ushort ID = 2;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoRequestNOK::Name()' is null.");

      public override ushort Id => ID;

      public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestNOK::Header()' is null.");

      public CynotoRequestNOK_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestNOK_Data Serial.Data.Dsg.CynotoRequestNOK::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestNOK_Data Serial.Data.Dsg.CynotoRequestNOK::Data()' to null."); }

      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoRequestNOK_Data dataField = new();

      public CynotoRequestNOK() : base()
      {
         // The request NOK payload is header only, so the length written is 4.
         Data.header.length = (byte)Data.Size;
         Data.header.cmd = ID;
      }
   }
   /// <summary>
   /// NOK is a response command that is sent whenever the target has received a command that it does not accept.
   /// </summary>
   public class CynotoAnswerNOK : CynotoAnsBase
   {
      public new const string NAME = "NOK";
      public new const ushort ID = 2;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoAnswerNOK::Name()' is null.");

      public override ushort Id => ID;

      /// <summary>
      /// A replacement payload keeps whatever length and cmd its own header already holds.
      /// </summary>
      public CynotoAnswerNOK_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerNOK_Data Serial.Data.Dsg.CynotoAnswerNOK::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerNOK_Data Serial.Data.Dsg.CynotoAnswerNOK::Data()' to null."); }

      public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerNOK::Header()' is null.");

      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoAnswerNOK_Data dataField = new();

      public CynotoAnswerNOK() : base()
      {
         // Writes 14, the answer NOK payload size, into the length byte.
         Data.header.length = (byte)Data.Size;
         Data.header.cmd = ID;
      }
   }
   /// <summary>
   /// Request NOK payload is only the 4-byte header.
   /// </summary>
   public class CynotoRequestNOK_Data : StructWrapper
   {
      public const int SizeBits = 32;
      public const int SizeBytes = 4;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeader headerField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeader header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestNOK_Data::header()' is null.");

      public CynotoRequestNOK_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         headerField = new(underlying, bitIdx);
      }

      public CynotoRequestNOK_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Packs three fields with no padding: the_bad_cmd in bytes 4 to 5, error_code in bytes 6 to 9
   /// and info in bytes 10 to 13, so 4 + 2 + 4 + 4 = 14 bytes.
   /// </summary>
   public class CynotoAnswerNOK_Data : StructWrapper
   {
      public const int SizeBits = 112;
      public const int SizeBytes = 14;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly CynotoHeader headerField;

      protected override int SizeBytesLocal => SizeBytes;

      public CynotoHeader header => headerField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerNOK_Data::header()' is null.");

      public ushort the_bad_cmd
      {
         // 2-byte command number at offset 4, the same width as the ushort ID constants.
         get => Underlying.Get<ushort>(BytePtr + 4);
         set { Underlying.Set<ushort>(BytePtr + 4, value); }
      }

      public int error_code
      {
         // Starts right after the 2-byte command, so it sits at offset 6 rather than at a multiple
         // of 4; Set infers int and writes 4 bytes.
         get => Underlying.Get<int>(BytePtr + 6);
         set { Underlying.Set(BytePtr + 6, value); }
      }

      public uint info
      {
         // Final 4 bytes of the payload, at offset 10; with bitIdx 0 they end exactly at byte 13
         // of the 14-byte buffer.
         get => Underlying.Get<uint>(BytePtr + 10);
         set { Underlying.Set<uint>(BytePtr + 10, value); }
      }

      public CynotoAnswerNOK_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
      {
         headerField = new(underlying, bitIdx);
      }

      public CynotoAnswerNOK_Data() : this(new byte[SizeBytes], 0)
      {
      }
   }
   /// <summary>
   /// Read memory. Only flash is supported. (EEPROM or others should use read_settings)
   /// </summary>
   public class CynotoRequestReadMem : CynotoReqBase
   {
      /// <summary>
      /// Hides the base NAME; the Name override returns it.
      /// </summary>
      public new const string NAME = "ReadMem";
      /// <summary>
      /// Command number 16.
      /// </summary>
      public new const ushort ID = 16;

      public override string Name => NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Dsg.CynotoRequestReadMem::Name()' is null.");

      public override ushort Id => ID;

      /// <summary>
      /// Header returns the payload's header, so edits through either path meet in one buffer.
      /// </summary>
      public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestReadMem::Header()' is null.");

      /// <summary>
      /// The setter swaps only the payload object; the header values stamped in the constructor are
      /// not copied over.
      /// </summary>
      public CynotoRequestReadMem_Data Data { get => dataField ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestReadMem_Data Serial.Data.Dsg.CynotoRequestReadMem::Data()' is null."); set => dataField = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestReadMem_Data Serial.Data.Dsg.CynotoRequestReadMem::Data()' to null."); }

      protected override StructWrapper PktData => Data;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private CynotoRequestReadMem_Data dataField = new();

      public CynotoRequestReadMem() : base()
      {
         // Stamps the payload size as length, then cmd 16, just as the other packet constructors
         // do.
         Data.header.length = (byte)Data.Size;
         Data.header.cmd = ID;
      }
   }
}
