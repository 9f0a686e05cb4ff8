// Stand-in for a V08 simplifier unit on a USB port: the device is not in the tree. It sits behind
// the project's ICynotoDriver seam and answers the requests of the USB device jobs (download,
// diagnostic readout, online mode, upgrade) from its own memory and from what was written to it,
// read and framed with the project's packet structs and CRCs. Any other request gets the NOK answer.
using System.Buffers.Binary;
using System.Security.Cryptography;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Drivers;
using CRC = Util.CRC;
using SerialNumber = Util.SerialNumber;

namespace CynotoUnit;

/// <summary>
/// An image in a CPU's program flash, from the CTR counter of its first 16-byte block on. The
/// unit's hash of an image is the first 8 bytes of its SHA-256 (the real unit's hash is not in the
/// tree).
/// </summary>
public class FlashImage(uint counter, byte[] data)
{
    public uint Counter { get; } = counter;
    public byte[] Data { get; set; } = data;
    public uint End => Counter + (uint)Data.Length / 16;
    public byte[] Hash => SHA256.HashData(Data)[..8];
}

public class UnitCpu(int number)
{
    public JTSoftwareID SoftwareID { get; set; } = new(2, number);
    public PROBE_OP_FLAGS Mode { get; set; } = PROBE_OP_FLAGS.NORMAL_OP;
    public FlashImage Bootloader { get; set; } = new(0, []);
    public FlashImage Firmware { get; set; } = new(0, []);
    public FlashImage Logic { get; set; } = new(0, []);

    /// <summary>
    /// Blocks continue the firmware or logic image that ends where they start; otherwise they are
    /// the firmware when they start where the bootloader ends (as an MBD counts its parts), and the
    /// logic when not.
    /// </summary>
    public void Write(uint counter, byte[] data)
    {
        if (Firmware.Data.Length > 0 && counter == Firmware.End) Firmware.Data = [.. Firmware.Data, .. data];
        else if (Logic.Data.Length > 0 && counter == Logic.End) Logic.Data = [.. Logic.Data, .. data];
        else if (counter == Bootloader.End) Firmware = new(counter, data);
        else Logic = new(counter, data);
    }
}

public class SimplifierUnit(SerialNumber serialNumber) : ICynotoDriver
{
    private const int LogsPerSector = 8;

    private static readonly Dictionary<ushort, Func<CynotoPktBase>> Requests = new Func<CynotoPktBase>[]
    {
        () => new CynotoRequestProbe(), () => new CynotoRequestGetUnitInfo(), () => new CynotoRequestGetDsgSignature(),
        () => new CynotoRequestReset(), () => new CynotoRequestBootyFlash(), () => new CynotoRequestBigBootloaderBootyPrg(),
        () => new CynotoRequestGetFlashHashes(), () => new CynotoRequestSSP_GetFatalErrorInfo(),
        () => new CynotoRequestReadMemoryArea(), () => new CynotoRequestReadSettingsBasicInfo(),
        () => new CynotoRequestReadSettings(), () => new CynotoRequestWriteSettings(),
        () => new CynotoRequestSSP_GetOnlineModeInfo(), () => new CynotoRequestSSP_XFlashGetInfo(),
        () => new CynotoRequestSSP_XFlashGetQlogEntries(),
    }.ToDictionary(make => make().Id);

    private readonly Queue<byte> _rx = new();

    public SerialNumber SerialNumber { get; } = serialNumber;
    /// <summary>
    /// CPU1 is the main CPU, CPU2 the power CPU, CPU3 the memory card.
    /// </summary>
    public Dictionary<int, UnitCpu> Cpus { get; } = new() { [1] = new(1), [2] = new(2), [3] = new(3) };
    public byte FirmwareVersionMajor { get; set; } = 8;
    public byte[] DsgSignature { get; set; } = new byte[16];
    public SortedDictionary<int, byte[]> Settings { get; } = [];
    public CynotoAnswerSSP_GetFatalErrorInfo_Data FatalError { get; } = new();
    public byte[] FirmwareMemmap { get; set; } = [];
    public byte[] LogicMemmap { get; set; } = [];
    public byte NodeIndex { get; set; }
    /// <summary>
    /// The memory card's log entries, 16 bytes each and oldest first.
    /// </summary>
    public List<byte[]> Logs { get; } = [];

    public string DriverSpecificName => $"unit-{SerialNumber}";
    public TimeSpan DriverTimeout => TimeSpan.FromMilliseconds(100);
    public Task HandleAfterReset(CancellationToken ct = default) => Task.CompletedTask;
    public Task ResetCynotoStack(CancellationToken ct = default) => Task.CompletedTask;
    public void Dispose() { }

    public Task Tx(ReadOnlyMemory<byte> toTx, CancellationToken ct = default)
    {
        var frame = toTx.Span.TrimStart((byte)0xFF).ToArray();
        if (frame.Length >= 4 && Answer(frame) is { } answer)
            foreach (var b in Frame(answer, frame[0])) _rx.Enqueue(b);
        return Task.CompletedTask;
    }

    public async Task<int> Rx(Memory<byte> rxBuffer, CancellationToken ct = default)
    {
        if (_rx.Count == 0) await Task.Delay(1, ct);
        int count = 0;
        while (count < rxBuffer.Length && _rx.TryDequeue(out var b)) rxBuffer.Span[count++] = b;
        return count;
    }

    private CynotoPktBase? Answer(byte[] frame)
    {
        var cmd = BinaryPrimitives.ReadUInt16LittleEndian(frame.AsSpan(2));
        // Requests to CPU 100 go to the main CPU.
        if (!Requests.TryGetValue(cmd, out var make) || !Cpus.TryGetValue(frame[0] == 100 ? 1 : frame[0], out var cpu))
            return Nok(cmd, CynotoNOKCommonCodes.UnknownCmd);

        var req = make();
        int length = frame[1];
        if (length != req.DataFromDerived.Size || frame.Length < length + 2)
            return Nok(cmd, CynotoNOKCommonCodes.BadLength);
        req.Unpack(frame.AsSpan(0, length));
        req.DstCpu = frame[0];
        if (req is CynotoReqBaseExt extended)
        {
            int extLength = (int)extended.Header.ext_length;
            if (frame.Length < length + 6 + extLength) return Nok(cmd, CynotoNOKCommonCodes.BadLength);
            req.ExtData = frame[(length + 2)..(length + 2 + extLength)];
        }

        // Packed again as the project packs it, the request gives the same bytes, checksums included.
        var packed = new byte[req.TotalLength];
        req.Pack(packed);
        if (!frame.AsSpan().StartsWith(packed)) return Nok(cmd, CynotoNOKCommonCodes.ReqExtDataBadChecksum);

        return req switch
        {
            CynotoRequestProbe => Probe(cpu.Mode),
            CynotoRequestGetUnitInfo r => new CynotoAnswerGetUnitInfo { Data = { which_info = r.Data.which_info }, ExtData = UnitInfo(cpu, r.Data.which_info) },
            CynotoRequestGetDsgSignature => DsgSignatureAnswer(),
            CynotoRequestReset r => Reset(frame[0], cpu, r.Data.reset_magic ^ RESET_MAGIC_TYPE.BOOTY_XOR_MAGIC),
            CynotoRequestBootyFlash r => BootyFlash(cpu, r),
            CynotoRequestBigBootloaderBootyPrg r => BigBootloaderWrite(r),
            CynotoRequestGetFlashHashes => new CynotoAnswerGetFlashHashes { ExtData = FlashHashes() },
            CynotoRequestSSP_GetFatalErrorInfo => new CynotoAnswerSSP_GetFatalErrorInfo { Data = FatalError },
            CynotoRequestReadMemoryArea r => ReadMemoryArea(cpu, r.Data),
            CynotoRequestReadSettingsBasicInfo => new CynotoAnswerReadSettingsBasicInfo { Data = { num_blocks = (byte)Settings.Count } },
            CynotoRequestReadSettings r => Settings.TryGetValue(r.Data.block_index, out var block)
                ? new CynotoAnswerReadSettings { Data = { block_index = r.Data.block_index }, ExtData = block }
                : Nok(cmd, CynotoNOKCommonCodes.General),
            CynotoRequestWriteSettings r => WriteSettings(r),
            CynotoRequestSSP_GetOnlineModeInfo => new CynotoAnswerSSP_GetOnlineModeInfo { Data = { my_node_index = NodeIndex } },
            CynotoRequestSSP_XFlashGetInfo => new CynotoAnswerSSP_XFlashGetInfo { Data = { current_log_sector = LogSectors, next_erase_log_sector = 0 } },
            CynotoRequestSSP_XFlashGetQlogEntries r => new CynotoAnswerSSP_XFlashGetQlogEntries { ExtData = LogSector(r.Data.sector_nr) },
            _ => Nok(cmd, CynotoNOKCommonCodes.UnknownCmd),
        };
    }

    private static CynotoAnswerProbe Probe(PROBE_OP_FLAGS flags) =>
        new() { Data = { main_cpu_nr = 1, op_flags = PROBE_OP_FLAGS.BOOTY | flags } };

    private static CynotoAnswerNOK Nok(ushort cmd, CynotoNOKCommonCodes code) =>
        new() { Data = { the_bad_cmd = cmd, error_code = (int)code } };

    private byte[] UnitInfo(UnitCpu cpu, GET_INFO_TYPE which)
    {
        if (which == GET_INFO_TYPE.UNIT_INFO_STRUCT)
        {
            var info = new UnitInfoType2 { serial_nr = SerialNumber.Actual };
            info.header.unit_info_type = 2;
            info.header.src_major_id = cpu.SoftwareID.Major;
            info.header.src_minor_id = cpu.SoftwareID.Minor;
            // 64 blocks of 16 bytes take one booty flash request.
            info.header.bl_xdata_size_16B = 64;
            cpu.Bootloader.Hash.CopyTo(info.header.bl_hash.Segment.Span);
            return info.ToArray();
        }

        if (which == GET_INFO_TYPE.FW_INFO_STRUCT)
        {
            var firmware = new FirmwareInfo { version_major = FirmwareVersionMajor };
            cpu.Firmware.Hash.CopyTo(firmware.fw_hash.Segment.Span);
            return firmware.ToArray();
        }

        return new BootloaderInterface().ToArray();
    }

    private CynotoAnswerGetDsgSignature DsgSignatureAnswer()
    {
        var answer = new CynotoAnswerGetDsgSignature();
        DsgSignature.CopyTo(answer.Data.signature.Segment.Span);
        return answer;
    }

    /// <summary>
    /// CPU1 goes into its small bootloader, and any CPU into a reset asked without answer, in
    /// silence.
    /// </summary>
    private CynotoPktBase? Reset(int dst, UnitCpu cpu, RESET_MAGIC_TYPE type)
    {
        PROBE_OP_FLAGS? mode = type switch
        {
            RESET_MAGIC_TYPE.BOOTY_INTO_SMALLBOOT => PROBE_OP_FLAGS.IN_SMALL_BOOTLOADER,
            RESET_MAGIC_TYPE.BOOTY_INTO_BIGBOOT => PROBE_OP_FLAGS.IN_BIG_BOOTLOADER,
            RESET_MAGIC_TYPE.BOOTY_INTO_FW or RESET_MAGIC_TYPE.BOOTY_NO_ANS_RESET => PROBE_OP_FLAGS.NORMAL_OP,
            RESET_MAGIC_TYPE.NO_RESET => cpu.Mode,
            _ => null,
        };
        if (mode == null) return Nok(CynotoRequestReset.ID, CynotoNOKCommonCodes.General);

        cpu.Mode = mode.Value;
        return type == RESET_MAGIC_TYPE.BOOTY_NO_ANS_RESET || (dst == 1 && type == RESET_MAGIC_TYPE.BOOTY_INTO_SMALLBOOT)
            ? null
            : new CynotoAnswerReset();
    }

    /// <summary>
    /// Written in the small bootloader: a new bootloader restarts the CPU into it, and the CPU answers
    /// as after a reset.
    /// </summary>
    private static CynotoPktBase BootyFlash(UnitCpu cpu, CynotoRequestBootyFlash req)
    {
        if (cpu.Mode != PROBE_OP_FLAGS.IN_SMALL_BOOTLOADER) return Nok(req.Id, CynotoNOKCommonCodes.General);
        if (req.Data.mode == BOOTY_FLASH_MODE.NORMAL)
        {
            cpu.Write(req.Data.counter, req.ExtData!);
            return new CynotoAnswerBootyFlash();
        }

        cpu.Bootloader = new(req.Data.counter, req.ExtData!);
        return Probe(PROBE_OP_FLAGS.IN_SMALL_BOOTLOADER | PROBE_OP_FLAGS.ANS_AFTER_RESET);
    }

    /// <summary>
    /// Written through CPU1's big bootloader to the CPU the request names (0 for CPU1 itself). The
    /// data follow a 24-byte header: key index, CTR counter, nonce, and the number of bootloader
    /// blocks they begin with.
    /// </summary>
    private CynotoPktBase BigBootloaderWrite(CynotoRequestBigBootloaderBootyPrg req)
    {
        var data = req.ExtData!;
        if (Cpus[1].Mode != PROBE_OP_FLAGS.IN_BIG_BOOTLOADER || data.Length < 24 ||
            !Cpus.TryGetValue(req.Data.cpu == 0 ? 1 : req.Data.cpu, out var cpu))
            return Nok(req.Id, CynotoNOKCommonCodes.General);

        var counter = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(4));
        var bootloaderBlocks = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(20));
        var rest = data[(24 + 16 * (int)bootloaderBlocks)..];
        if (bootloaderBlocks > 0) cpu.Bootloader = new(counter, data[24..^rest.Length]);
        if (rest.Length > 0) cpu.Write(counter + bootloaderBlocks, rest);
        return new CynotoAnswerBigBootloaderBootyPrg();
    }

    private byte[] FlashHashes() =>
    [
        .. Cpus.SelectMany(c => new[] { (FLASH_HASH_TYPE.BOOTY, c.Value.Bootloader), (FLASH_HASH_TYPE.FIRMWARE, c.Value.Firmware), (FLASH_HASH_TYPE.LOGIC_HASH, c.Value.Logic) }
            .SelectMany(h => new byte[] { (byte)c.Key, (byte)h.Item1 }.Concat(h.Item2.Hash)))
    ];

    /// <summary>
    /// The logic header is read from the logic the CPU holds; the memory maps are the unit's own.
    /// A length of 0 reads to the end.
    /// </summary>
    private CynotoPktBase ReadMemoryArea(UnitCpu cpu, CynotoRequestReadMemoryArea_Data req)
    {
        var area = req.which_area switch
        {
            MEMORY_AREA.FIRMWARE_MEMMAP => FirmwareMemmap,
            MEMORY_AREA.LOGIC_MEMMAP => LogicMemmap,
            MEMORY_AREA.LOGIC_HEADER or MEMORY_AREA.LOGIC_HEADER_RAW => cpu.Logic.Data,
            _ => null,
        };
        int length = req.length == 0 ? (area?.Length ?? 0) - req.offset : req.length;
        if (area == null || length < 0 || req.offset + length > area.Length)
            return Nok(CynotoRequestReadMemoryArea.ID, CynotoNOKCommonCodes.BadLength);
        return new CynotoAnswerReadMemoryArea { ExtData = area[req.offset..(req.offset + length)] };
    }

    private CynotoAnswerWriteSettings WriteSettings(CynotoRequestWriteSettings req)
    {
        Settings[req.Data.block_index] = req.ExtData!;
        return new CynotoAnswerWriteSettings();
    }

    private ushort LogSectors => (ushort)((Logs.Count + LogsPerSector - 1) / LogsPerSector);

    /// <summary>
    /// A written sector holds a 4-byte header (its number) and entries of 0x10 0x10, their
    /// Fletcher-16 and the 16 bytes; an unwritten sector is erased.
    /// </summary>
    private byte[] LogSector(int index)
    {
        if (index >= LogSectors) return Enumerable.Repeat((byte)0xFF, 4 + 20 * LogsPerSector).ToArray();
        var sector = new List<byte>(BitConverter.GetBytes((uint)index));
        foreach (var log in Logs.Skip(index * LogsPerSector).Take(LogsPerSector))
            sector.AddRange([0x10, 0x10, .. BitConverter.GetBytes(CRC.Fletcher16(log)), .. log]);
        return [.. sector];
    }

    /// <summary>
    /// An answer on the wire, as Cynoto.ReadAns takes it apart: two start bytes, the answer packed as
    /// the project packs a request (header, data, Fletcher-16), then the extended data, if any, with
    /// their Fletcher-32.
    /// </summary>
    private static byte[] Frame(CynotoPktBase answer, int dst)
    {
        var ext = answer.ExtData ?? [];
        if (answer is CynotoAnsBaseExt extended) extended.Header.ext_length = (uint)ext.Length;
        var packet = new AnswerPacket(answer) { DstCpu = dst }.Pack();
        return ext.Length == 0
            ? [0xFF, 0xFF, .. packet]
            : [0xFF, 0xFF, .. packet, .. ext, .. BitConverter.GetBytes(CRC.Fletcher32(ext))];
    }

    private sealed class AnswerPacket(CynotoPktBase answer) : CynotoReqBase
    {
        public override string Name => answer.Name;
        public override ushort Id => answer.Id;
        protected override StructWrapper PktData => answer.DataFromDerived;
        public override CynotoHeader Header { get; } = new(answer.DataFromDerived.Underlying, answer.DataFromDerived.BitPtr);
    }
}
