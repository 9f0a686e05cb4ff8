/*
 * Maps a 2080-byte debug snapshot onto typed views: one u16 enum, four scalars, two u16 arrays,
 * two arrays of error-log records and sixteen nested layouts, all addressing one buffer at fixed
 * offsets from the struct's start. The constructor builds each view once, in layout order, passing
 * the shared Memory<byte>. Reading any property therefore decodes live bytes, and writing one
 * changes the caller's buffer. PrettyPrint emits the fields in that same order, recursing into
 * nested views with deeper indentation.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

// Generated from old_debug.yaml. Do not modify directly.
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using ELROLIA.Common.Garvevex.Generated._main;
using ByteArrayExtensions = global::Util.ByteArrayExtensions;

/// <summary>
/// Debug data (old CPU1 GBC_Debug plus CPU2 fields moved from GBC_DebugCPU2)
/// Total bytes: 2080
/// </summary>
public class OldDebug : StructWrapper
{
    /// <summary>
    /// 2080 bytes * 8 = 16640 bits. Bit offsets passed to nested views divide by 8 to give the byte
    /// offsets used by the scalar accessors, e.g. bit 10800 is byte 1350.
    /// </summary>
    public const int SizeBits = 16640;
    public const int SizeBytes = 2080;
    protected override int SizeBytesLocal => SizeBytes;

    public SIOStatusCPU1 sioStatus { get; }
    public CPUVersions cpuVersions { get; }
    /// <summary>
    /// Stored as a raw u16 at byte 368 (bit 2944), between cpuVersions at byte 344 and btns at byte
    /// 372. The getter casts without checking, so a value that the enum does not list yields an
    /// enum holding that number.
    /// </summary>
    public USB_CURRENT_STATUS usbCurrentStatus
    {
        get => (USB_CURRENT_STATUS)ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 368);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 368, (ushort)value);
    }
    public StateOfButtons btns { get; }
    public UIDisplay ledAndUINormalOP { get; }
    public MainPowerStateMachine mainPwrSM { get; }
    public RadioMainStateOld radioMainState { get; }
    public SafeRelayStatus safeRelay { get; }
    public AuxSignals auxSignals { get; }
    public FileHeaderVersion fileHV { get; }
    public FileHeader fileSwHeader { get; }
    public LogFifo logFifo { get; }
    public LogBkp logBkp { get; }
    /// <summary>
    /// copy of a cpu1 struct
    /// </summary>
    public CompoundArrayWrapper<AnlgErrorCPU1> analogureErrorLog { get; }
    public SioMatchCpu2 cpu2SioMatch { get; }
    /// <summary>
    /// same as cpu1's - copy
    /// </summary>
    public CompoundArrayWrapper<AnlgErrorCPU1> cpu2AnalogureErrorLog { get; }
    public FollowControl flCtl { get; }
    public MemTest memTest { get; }
    /// <summary>
    /// rndValue at byte 1340 begins 12 bytes after memTest's start (bit 10624 = byte 1328).
    /// rndValue, missedNrmPackets and temperature then run back to back up to byte 1350, where
    /// cpu2SIOMinVoltages begins.
    /// </summary>
    public uint rndValue
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 1340);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 1340, value);
    }
    public uint missedNrmPackets
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 1344);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 1344, value);
    }
    /// <summary>
    /// sensor readout value in Deg Celsius
    /// </summary>
    public short temperature
    {
        // The value is signed 16-bit, so hex printing shows its two's-complement pattern: -5
        // prints as 0xFFFB.
        get => ByteArrayExtensions.Get<short>(Underlying, BytePtr + 1348);
        set => ByteArrayExtensions.Set<short>(Underlying, BytePtr + 1348, value);
    }
    /// <summary>
    /// Store the last CPU2 SIO min - max voltages received, compared against CPU1 values to derive dcpup & dcpdwn - 14 channels
    /// ArrayWrapper (uint16) - no separate structure; primitive element type
    /// </summary>
    public ArrayWrapper<ushort> cpu2SIOMinVoltages { get; }
    /// <summary>
    /// ArrayWrapper (uint16) - no separate structure; primitive element type
    /// </summary>
    public ArrayWrapper<ushort> cpu2SIOMaxVoltages { get; }
    /// <summary>
    /// Byte 1406 (bit 11248) is exactly where the two 14-entry u16 voltage arrays end: 10800 + 2 *
    /// 14 * 16 = 11248.
    /// </summary>
    public ushort temperatureAdcValue
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 1406);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 1406, value);
    }
    /// <summary>
    /// Starts at byte 1408 (bit 11264), right after temperatureAdcValue's two bytes, and is the
    /// last view built in the layout.
    /// </summary>
    public IOandLogicData ioLogData { get; }

    /// <summary>
    /// Where the offsets can be checked, they tile without gaps. The 32 error-log records of 96
    /// bits starting at bit 5856 end at 8928, where cpu2SioMatch starts, and the 8 records starting
    /// at bit 8992 end at 9760, where flCtl starts. Moving or resizing one view means shifting
    /// every later offset and the size constants.
    /// </summary>
    public OldDebug(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Custom-type fields
        sioStatus = new SIOStatusCPU1(underlying, bitIdx + 0);
        // Custom-type fields
        cpuVersions = new CPUVersions(underlying, bitIdx + 2752);
        // Custom-type fields
        btns = new StateOfButtons(underlying, bitIdx + 2976);
        // Custom-type fields
        ledAndUINormalOP = new UIDisplay(underlying, bitIdx + 3168);
        // Custom-type fields
        mainPwrSM = new MainPowerStateMachine(underlying, bitIdx + 3424);
        // Custom-type fields
        radioMainState = new RadioMainStateOld(underlying, bitIdx + 3552);
        // Custom-type fields
        safeRelay = new SafeRelayStatus(underlying, bitIdx + 3616);
        // Custom-type fields
        auxSignals = new AuxSignals(underlying, bitIdx + 4032);
        // Custom-type fields
        fileHV = new FileHeaderVersion(underlying, bitIdx + 4096);
        // Custom-type fields
        fileSwHeader = new FileHeader(underlying, bitIdx + 5120);
        // Custom-type fields
        logFifo = new LogFifo(underlying, bitIdx + 5248);
        // Custom-type fields
        logBkp = new LogBkp(underlying, bitIdx + 5664);
        // Custom-type fields
        analogureErrorLog = new CompoundArrayWrapper<AnlgErrorCPU1>(bitIdx + 5856, 96, underlying, 32);
        // Custom-type fields
        cpu2SioMatch = new SioMatchCpu2(underlying, bitIdx + 8928);
        // Custom-type fields
        cpu2AnalogureErrorLog = new CompoundArrayWrapper<AnlgErrorCPU1>(bitIdx + 8992, 96, underlying, 8);
        // Custom-type fields
        flCtl = new FollowControl(underlying, bitIdx + 9760);
        // Custom-type fields
        memTest = new MemTest(underlying, bitIdx + 10624);
        // Custom-type fields
        cpu2SIOMinVoltages = new ArrayWrapper<ushort>(bitIdx + 10800, underlying, 14);
        // Custom-type fields
        cpu2SIOMaxVoltages = new ArrayWrapper<ushort>(bitIdx + 11024, underlying, 14);
        // Custom-type fields
        ioLogData = new IOandLogicData(underlying, bitIdx + 11264);
    }
    /// <summary>
    /// Wraps data at bit 0 without copying, so every view reads and writes that array directly.
    /// </summary>
    public OldDebug(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Gives a zero-filled 2080-byte buffer, so every field and nested view starts at 0.
    /// </summary>
    public OldDebug() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    /// <summary>
    /// Lists fields in constructor order. usbCurrentStatus prints its enum name, or in hex mode its
    /// raw u16 through a cast to ushort.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{pad}sioStatus: # SIOStatusCPU1");
        sb.AppendLine($"{sioStatus.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}cpuVersions: # CPUVersions");
        sb.AppendLine($"{cpuVersions.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "usbCurrentStatus:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{((ushort)usbCurrentStatus):X4}" : usbCurrentStatus, "u16");
        sb.AppendLine($"{pad}btns: # StateOfButtons");
        sb.AppendLine($"{btns.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}ledAndUINormalOP: # UIDisplay");
        sb.AppendLine($"{ledAndUINormalOP.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}mainPwrSM: # MainPowerStateMachine");
        sb.AppendLine($"{mainPwrSM.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}radioMainState: # RadioMainStateOld");
        sb.AppendLine($"{radioMainState.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}safeRelay: # SafeRelayStatus");
        sb.AppendLine($"{safeRelay.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}auxSignals: # AuxSignals");
        sb.AppendLine($"{auxSignals.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}fileHV: # FileHeaderVersion");
        sb.AppendLine($"{fileHV.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}fileSwHeader: # FileHeader");
        sb.AppendLine($"{fileSwHeader.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}logFifo: # LogFifo");
        sb.AppendLine($"{logFifo.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}logBkp: # LogBkp");
        sb.AppendLine($"{logBkp.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}analogureErrorLog: # AnlgErrorCPU1");
        sb.AppendLine($"{analogureErrorLog.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}cpu2SioMatch: # SioMatchCpu2");
        sb.AppendLine($"{cpu2SioMatch.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}cpu2AnalogureErrorLog: # AnlgErrorCPU1");
        sb.AppendLine($"{cpu2AnalogureErrorLog.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}flCtl: # FollowControl");
        sb.AppendLine($"{flCtl.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}memTest: # MemTest");
        sb.AppendLine($"{memTest.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "rndValue:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{rndValue:X8}" : rndValue, "u32");
        sb.AppendFormat((pad + "missedNrmPackets:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{missedNrmPackets:X8}" : missedNrmPackets, "u32");
        sb.AppendFormat((pad + "temperature:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{temperature:X4}" : temperature, "i16");
        // An array view prints a header naming its element type, then the wrapper's own
        // PrettyPrint at indent + 2.
        sb.AppendLine($"{pad}cpu2SIOMinVoltages: # ushort");
        sb.AppendLine($"{cpu2SIOMinVoltages.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}cpu2SIOMaxVoltages: # ushort");
        sb.AppendLine($"{cpu2SIOMaxVoltages.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "temperatureAdcValue:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{temperatureAdcValue:X4}" : temperatureAdcValue, "u16");
        sb.AppendLine($"{pad}ioLogData: # IOandLogicData");
        sb.AppendLine($"{ioLogData.PrettyPrint(indent + 2, hex)}");
        // The trailing newline is removed so a parent that embeds this output adds only its own
        // line break.
        return sb.ToString().Trim('\n');
    }
}
