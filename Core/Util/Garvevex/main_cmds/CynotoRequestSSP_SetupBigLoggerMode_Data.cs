/*
 * Views a 10-byte request record laid out as a CynotoHeader followed by two 16-bit CAN rates, a
 * radio byte and a flags byte, and prints it as aligned text. Each property reads or writes its
 * bytes in place at BytePtr plus a fixed offset, so values live only in the underlying buffer. The
 * offsets add up to the size: 4 header bytes, 2+2 for the rates at 4 and 6, then bytes 8 and 9,
 * giving 10 bytes or 80 bits.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds {
  public class CynotoRequestSSP_SetupBigLoggerMode_Data: StructWrapper {
    public const int SizeBits = 80;
    public const int SizeBytes = 10;
    private readonly CynotoHeader _header;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    public CynotoHeader header { get {
      
      
      return _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode_Data::header()' is null.");
    } }
    
    
    // unsigned 16bit integer, starting at bit pos 32
    public ushort can1_baudrate_kb { get {
      // Offset 4 is bit 32 divided by 8; it is added to BytePtr rather than used alone, so every
      // offset here stays relative to where this record begins.
      return ByteArrayExtensions.Get<ushort>(this.Underlying, BytePtr + 4);
    } set {
      ByteArrayExtensions.Set<ushort>(this.Underlying, BytePtr + 4, value);
    } }
    
    // unsigned 16bit integer, starting at bit pos 48
    public ushort can2_baudrate_kb { get {
      return ByteArrayExtensions.Get<ushort>(this.Underlying, BytePtr + 6);
    } set {
      ByteArrayExtensions.Set<ushort>(this.Underlying, BytePtr + 6, value);
    } }
    
    // radio/sender id/receiver id/... depends on radio communication mode
    public byte radio_channel { get {
      // Read and written directly through the span, with no conversion, at byte 8 (bit 64).
      return this.Underlying.Span[BytePtr + 8];
    } set {
      this.Underlying.Span[BytePtr + 8] = value;
    } }
    
    // unsigned integer/signed integer/float, starting at bit pos 72
    public Util.Garvevex.main_cmds.SSP_SETUP_BIG_LOGGER_MODE_FLAGS flags { get {
      // Stored as one raw byte at offset 9; the getter and setter only cast between that byte and
      // the flags type.
      return (Util.Garvevex.main_cmds.SSP_SETUP_BIG_LOGGER_MODE_FLAGS)ByteArrayExtensions.Get<byte>(this.Underlying, BytePtr + 9);
    } set {
      ByteArrayExtensions.Set<byte>(this.Underlying, BytePtr + 9, (byte)value);
    } }
    
    public CynotoRequestSSP_SetupBigLoggerMode_Data(System.Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      _header = new CynotoHeader(underlying, bitIdx);
    }
    
    public CynotoRequestSSP_SetupBigLoggerMode_Data(): this(new byte[SizeBytes], 0) {
    }
    
    public override string PrettyPrint(int indent=0, bool hex=false) {
      string prefix = new string(' ', indent);
      System.Text.StringBuilder os = new System.Text.StringBuilder();
      os.AppendLine($"{prefix}header: # CynotoHeader");
      os.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
      // Labels are padded to 40 columns and values left-aligned in 30 before the type tag; with
      // hex set, 500 prints as 0x01F4, otherwise as 500.
      os.AppendFormat((prefix + "can1_baudrate_kb:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{can1_baudrate_kb:X4}" : can1_baudrate_kb);
      os.AppendFormat((prefix + "can2_baudrate_kb:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{can2_baudrate_kb:X4}" : can2_baudrate_kb);
      os.AppendFormat((prefix + "radio_channel:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_channel:X2}" : radio_channel);
      // In hex mode flags is cast to byte and shown as two hex digits, so 5 prints as 0x05;
      // otherwise the flags value itself is printed.
      os.AppendFormat((prefix + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);
      return os.ToString().Trim('\n') ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
  }
}
