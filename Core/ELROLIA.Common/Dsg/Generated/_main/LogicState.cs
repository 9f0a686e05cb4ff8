/*
 * Lays out a 192-byte state record over a Memory<byte>. Four arrays fill bytes 0 to 159, and
 * scalar ushort, byte and uint fields follow from 160 to 189. The arrays are ArrayWrapper views
 * created once in the constructor at bit positions. Each scalar property reads or writes in place
 * at BytePtr plus a byte offset on every access. PrettyPrint prints the four arrays first, each
 * nested two spaces deeper under a heading, then one aligned line per scalar in layout order.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class LogicState : StructWrapper
{
    public const int SizeBits = 1536;
    public const int SizeBytes = 192;
    /// <summary>
    /// The last field, fatalErrorTriggerInternal, sits at byte 189, so bytes 190 and 191 of the 192
    /// have no property.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;

    /// [offset: 8 * 0]
    public ArrayWrapper<uint> memState { get; }

    /// [offset: 8 * 64]
    public ArrayWrapper<ushort> internalSignals { get; }

    /// [offset: 8 * 128]
    public ArrayWrapper<ushort> signalsCPU1toCPU2 { get; }

    /// [offset: 8 * 144]
    public ArrayWrapper<ushort> signalsCPU2toCPU1 { get; }

    /// [offset: 8 * 160]
    public ushort myInpState
    {
        // Starts at byte 160, right after signalsCPU2toCPU1's 8 ushorts at 144 to 159.
        get => Underlying.Get<ushort>(BytePtr + 160);
        set => Underlying.Set(BytePtr + 160, value);
    }

    /// [offset: 8 * 162]
    public ushort outputPinState
    {
        get => Underlying.Get<ushort>(BytePtr + 162);
        set => Underlying.Set(BytePtr + 162, value);
    }

    /// [offset: 8 * 164]
    public ushort ioGroupErrorIndication
    {
        get => Underlying.Get<ushort>(BytePtr + 164);
        set => Underlying.Set(BytePtr + 164, value);
    }

    /// [offset: 8 * 166]
    public byte enableOutputs
    {
        // Single-byte fields index the span directly, so no byte order applies. enableOutputs and
        // fatalErrorTrigger fill bytes 166 and 167, which puts auxSignalsInputs at 168.
        get => Underlying.Span[BytePtr + 166];
        set => Underlying.Span[BytePtr + 166] = value;
    }

    /// [offset: 8 * 167]
    public byte fatalErrorTrigger
    {
        get => Underlying.Span[BytePtr + 167];
        set => Underlying.Span[BytePtr + 167] = value;
    }

    /// [offset: 8 * 168]
    public ushort auxSignalsInputs
    {
        get => Underlying.Get<ushort>(BytePtr + 168);
        set => Underlying.Set(BytePtr + 168, value);
    }

    /// [offset: 8 * 170]
    public ushort auxSignalsOutput
    {
        get => Underlying.Get<ushort>(BytePtr + 170);
        set => Underlying.Set(BytePtr + 170, value);
    }

    /// [offset: 8 * 172]
    public ushort radioLongLink
    {
        // Bytes 174 and 175 after this two-byte field have no property, so ftckLongTimeout starts
        // at 176, a four-byte boundary.
        get => Underlying.Get<ushort>(BytePtr + 172);
        set => Underlying.Set(BytePtr + 172, value);
    }

    /// [offset: 8 * 176]
    public uint ftckLongTimeout
    {
        get => Underlying.Get<uint>(BytePtr + 176);
        set => Underlying.Set(BytePtr + 176, value);
    }

    /// [offset: 8 * 180]
    public uint ftckShortTimeout
    {
        get => Underlying.Get<uint>(BytePtr + 180);
        set => Underlying.Set(BytePtr + 180, value);
    }

    /// [offset: 8 * 184]
    public ushort filterRadioNodes
    {
        // The two ushort fields at 184 and 186 are followed by the single bytes at 188 and 189.
        get => Underlying.Get<ushort>(BytePtr + 184);
        set => Underlying.Set(BytePtr + 184, value);
    }

    /// [offset: 8 * 186]
    public ushort filterCanNodes
    {
        get => Underlying.Get<ushort>(BytePtr + 186);
        set => Underlying.Set(BytePtr + 186, value);
    }

    /// [offset: 8 * 188]
    public byte stopSending
    {
        get => Underlying.Span[BytePtr + 188];
        set => Underlying.Span[BytePtr + 188] = value;
    }

    /// [offset: 8 * 189]
    public byte fatalErrorTriggerInternal
    {
        get => Underlying.Span[BytePtr + 189];
        set => Underlying.Span[BytePtr + 189] = value;
    }

    /// <summary>
    /// Creates the four array views once. Scalar properties need no setup because they locate their
    /// bytes on each access.
    /// </summary>
    public LogicState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Array positions are in bits. memState at bitIdx takes 16 uints, bytes 0 to 63.
        // internalSignals at 512 bits (byte 64) takes 32 ushorts, bytes 64 to 127.
        // signalsCPU1toCPU2 at 1024 bits (byte 128) and signalsCPU2toCPU1 at 1152 bits (byte 144)
        // take 8 ushorts each. Each start is the previous start plus that array's size, so
        // changing a count means shifting every later offset.
        memState = new ArrayWrapper<uint>(bitIdx, underlying, 16);
        internalSignals = new ArrayWrapper<ushort>(512 + bitIdx, underlying, 32);
        signalsCPU1toCPU2 = new ArrayWrapper<ushort>(1024 + bitIdx, underlying, 8);
        signalsCPU2toCPU1 = new ArrayWrapper<ushort>(1152 + bitIdx, underlying, 8);
    }

    public LogicState(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// C# zero-fills the new 192-byte buffer, so every array element and scalar starts as 0.
    /// </summary>
    public LogicState() : this(new Memory<byte>(new byte[192]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        StringBuilder sb = new StringBuilder();
        // Each array gets a heading with its element type, then its own PrettyPrint at indent + 2.
        sb.AppendLine($"{spaces}{nameof(memState)}: # uint");
        sb.AppendLine($"{memState.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{spaces}{nameof(internalSignals)}: # ushort");
        sb.AppendLine($"{internalSignals.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{spaces}{nameof(signalsCPU1toCPU2)}: # ushort");
        sb.AppendLine($"{signalsCPU1toCPU2.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{spaces}{nameof(signalsCPU2toCPU1)}: # ushort");
        sb.AppendLine($"{signalsCPU2toCPU1.PrettyPrint(indent + 2, hex)}");
        // Scalar lines follow the arrays in offset order. For example, with indent 0 and hex set,
        // myInpState 255 prints "myInpState:" padded to 40 columns, then 0x00FF padded to 30, then
        // "# u16".
        sb.AppendFormat((spaces + "myInpState:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{myInpState:X4}" : (object)myInpState);
        sb.AppendFormat((spaces + "outputPinState:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{outputPinState:X4}" : (object)outputPinState);
        sb.AppendFormat((spaces + "ioGroupErrorIndication:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{ioGroupErrorIndication:X4}" : (object)ioGroupErrorIndication);
        sb.AppendFormat((spaces + "enableOutputs:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{enableOutputs:X2}" : (object)enableOutputs);
        sb.AppendFormat((spaces + "fatalErrorTrigger:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{fatalErrorTrigger:X2}" : (object)fatalErrorTrigger);
        sb.AppendFormat((spaces + "auxSignalsInputs:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{auxSignalsInputs:X4}" : (object)auxSignalsInputs);
        sb.AppendFormat((spaces + "auxSignalsOutput:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{auxSignalsOutput:X4}" : (object)auxSignalsOutput);
        sb.AppendFormat((spaces + "radioLongLink:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{radioLongLink:X4}" : (object)radioLongLink);
        sb.AppendFormat((spaces + "ftckLongTimeout:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{ftckLongTimeout:X8}" : (object)ftckLongTimeout);
        sb.AppendFormat((spaces + "ftckShortTimeout:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{ftckShortTimeout:X8}" : (object)ftckShortTimeout);
        sb.AppendFormat((spaces + "filterRadioNodes:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{filterRadioNodes:X4}" : (object)filterRadioNodes);
        sb.AppendFormat((spaces + "filterCanNodes:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{filterCanNodes:X4}" : (object)filterCanNodes);
        sb.AppendFormat((spaces + "stopSending:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{stopSending:X2}" : (object)stopSending);
        sb.AppendFormat((spaces + "fatalErrorTriggerInternal:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{fatalErrorTriggerInternal:X2}" : (object)fatalErrorTriggerInternal);
        // Trimming removes the newline after fatalErrorTriggerInternal, so the text ends on that
        // line.
        return sb.ToString().Trim('\n');
    }
}
